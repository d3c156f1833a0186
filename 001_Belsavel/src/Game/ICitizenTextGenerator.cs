/*
 * Builds a citizen's text from the data supplied by a datasource.
 */
namespace Belsavel.Game
{
    public interface ICitizenTextGenerator
    {
        string GenerateText(ICitizenTextGeneratorDatasource datasource);
    }
}

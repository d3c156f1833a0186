// Stands in for the Soomla Profile SDK (Soomla.Profile): the social networks it signs in to.
namespace Soomla.Profile
{
    public enum Provider
    {
        FACEBOOK
    }
}

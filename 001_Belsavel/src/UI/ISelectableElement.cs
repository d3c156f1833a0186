/*
 * Collection element with a selected flag and a settable selection callback.
 */
namespace Belsavel.UI
{
    public interface ISelectableElement : ICollectionViewElement
    {
		bool Selected {get; set;}
		ElementSelectionCallback OnElementSelected {get; set;}
    }
}

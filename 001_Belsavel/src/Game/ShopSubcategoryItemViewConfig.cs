/*
 * Carries what one subcategory element needs: its controller, its category message and an enabled
 * flag.
 */
using Belsavel.Core;
using Belsavel.UI;

namespace Belsavel.Game
{
public class ShopSubcategoryItemViewConfig
{
    public ShopSubcategoryItemViewController controller;
    public AppCategorySlotMessage categoryMessage;

    public bool enabled;
}
}

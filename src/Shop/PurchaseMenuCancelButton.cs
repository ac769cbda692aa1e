/*
 * Clicking this button hides the purchase menu.
 */
namespace Shop
{
    public class PurchaseMenuCancelButton : Button3DBase
    {
        //####################################################################################################################################
        // PRIVATE

        #region PRIVATE

        private void OnClick() {
            PurchaseMenu.Show(false);
        }

        #endregion
    }
} // namespace Shop

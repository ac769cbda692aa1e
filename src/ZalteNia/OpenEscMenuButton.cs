namespace ZalteNia
{
    /// <summary>
    /// The game board's button that opens the escape menu, as the Escape key does. It moves to
    /// another camera layer while something (the redraw carousel) covers the board, so it stays
    /// usable above it.
    /// </summary>
    public class OpenEscMenuButton : Button3DBaseSingleton<OpenEscMenuButton>
    {
        /// <summary>
        /// Moves the button (and its children) to the named layer; does nothing without a button.
        /// </summary>
        public static void SetLayer(string layer_)
        {
            if (_instance == null)
            {
                return;
            }

            RWUtils.SetLayer(_instance.gameObject, layer_, true);
        }

        private void OnClick()
        {
            if (EscMenu.IsVisible)
            {
                return;
            }

            EscMenu.Show();
        }
    }
}

/// <summary>
/// Layer names for objects that must draw on a given camera's layer.
/// </summary>
public static class LayersManager
{
    public static class Layers
    {
        /// <summary>
        /// Drawn by the dragged-card camera, above the deck builder's menus.
        /// </summary>
        public const string DraggedCard = Constants.CAMERA_LAYERS.DraggedCard;
    }
}

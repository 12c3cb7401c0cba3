/*
 * Lists how content is fitted: by aspect ratio, fixed width or fixed height.
 */
namespace Com.LuisPedroFonseca.ProCamera2D
{
    public enum ContentFitterMode
    {
        AspectRatio,
        FixedWidth,
        FixedHeight
    }
}

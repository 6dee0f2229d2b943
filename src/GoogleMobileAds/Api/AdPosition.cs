/*
 * Screen placements a banner ad can be anchored to.
 */
namespace GoogleMobileAds.Api
{

    public enum AdPosition
    {

        Top,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight
    }
}

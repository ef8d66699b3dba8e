/*
 * Converts a world position into whole-pixel screen coordinates, with y flipped to count down from
 * the top, for placing custom banners.
 */
using UnityEngine;

namespace CyneVel
{

    public static class CyneVelUtils
    {
        public static Vector2Int GetCustomBannerPosition(Vector2 worldPos, Camera camera = null)
        {
            Vector2Int screenPos = Vector2Int.zero;

            var transPos = worldPos;
            // Without a camera, worldPos is taken to be screen coordinates already.
            if (camera)
            {
                transPos = camera.WorldToScreenPoint(worldPos);
            }

            // Example: on a 1920-pixel-high screen, y 100.7 gives 1920 - 100.7 = 1819.3, which the
            // cast truncates to 1819.
            screenPos.Set((int)transPos.x, (int)(Screen.height - transPos.y));
            return screenPos;
        }
    }
}

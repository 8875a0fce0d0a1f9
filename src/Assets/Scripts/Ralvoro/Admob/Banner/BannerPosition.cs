/*
 * Lists six banner anchor spots, three along the top edge and three along the bottom edge.
 */
using UnityEngine;

namespace Ralvoro.Admob.Banner
{
    public class BannerPosition
    {
        public enum PositionType
        {
            LeftTop,
            TopCenter,
            RightTop,

            RightDown,
            DownCenter,
            LeftDown,
        }
    }
}

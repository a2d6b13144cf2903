using UnityEngine;

namespace UITemplate
{
    public static class ScreenUtils
    {
        /// <summary>Height in pixels of the portrait layout the UI is made for.</summary>
        private const float ReferenceHeight = 1920;

        /// <summary>Screen pixels per Android density-independent unit (160 dpi baseline); 1 when the dpi is unknown.</summary>
        public static float DpxRatio()
        {
            return Screen.dpi != 0 ? Screen.dpi / 160.0f : 1.0f;
        }

        /// <summary>Screen pixels per unit of the UI canvas.</summary>
        public static float ScaleRatio()
        {
            return Screen.height / ReferenceHeight;
        }
    }
}

using UnityEngine;

namespace Game.Shop
{
    /// <summary>
    /// Holds the colours that shop info panels give met and unmet requirements.
    /// </summary>
    public class ShopInfoPanelManager : MonoBehaviour
    {
        public static ShopInfoPanelManager Instance;

        public Color ReqSatisfiedColor    = new Color(0, 1, 0, 1);
        public Color ReqNotSatisfiedColor = new Color(1, 0, 0, 1);

        private void Awake()
        {
            Instance = this;
        }
    }
}

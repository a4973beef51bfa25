/*
 * Supplies the ad utility bridge. One shared instance is chosen once: an Android bridge on every
 * platform except the macOS editor, where this class answers with fixed sizes.
 */
namespace AudienceNetwork.Utility
{
    using UnityEngine;

    internal class AdUtilityBridge : IAdUtilityBridge
    {
        public static readonly IAdUtilityBridge Instance = createInstance();

        internal AdUtilityBridge()
        {
        }

        private static IAdUtilityBridge createInstance()
        {
            // Any platform other than the macOS editor, the Windows editor included, gets the
            // Android bridge.
            if (Application.platform != RuntimePlatform.OSXEditor)
            {
                return new AdUtilityBridgeAndroid();
            }

            return new AdUtilityBridge();
        }

        public virtual double deviceWidth()
        {
            return 2208.00;
        }

        public virtual double deviceHeight()
        {
            return 1242.00;
        }

        /// <summary>
        /// This is half of deviceWidth, matching the fixed conversion factor of 2.
        /// </summary>
        public virtual double width()
        {
            return 1104.00;
        }

        public virtual double height()
        {
            return 621.00;
        }

        public virtual double convert(double deviceSize)
        {
            return 2.00;
        }

        public virtual void prepare()
        {
        }
    }
}

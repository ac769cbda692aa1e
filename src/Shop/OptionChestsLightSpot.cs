/*
 * A single spotlight in the shop that highlights the chest under the pointer. Awake registers the
 * instance and caches its Light. The static TurnOff disables the light, and TurnOnAndAimOn enables
 * it and copies one chest's position, rotation, intensity, range and spot angle from constants.
 */
using UnityEngine;

namespace Shop
{
    public class OptionChestsLightSpot : MonoBehaviour
    {
        //####################################################################################################################################
        // PUBLIC INTERFACE

        #region PUBLIC INTERFACE

        public static void TurnOff() {
            // Both static calls log an error and do nothing when no instance has woken yet.
            if (instance == null) {
                Debug.LogError("OptionChestsLightSpot.TurnOff: instance is null!");
                return;
            }

            // Only the Light component is disabled; the object and its last placement stay as they
            // were.
            instance._spotLight.enabled = false;
        }

        public static void TurnOnAndAimOn(VirtualGood.Type type_) {
            if (instance == null) {
                Debug.LogError("OptionChestsLightSpot.AimOn: instance is null!");
                return;
            }

            // The light is enabled before the switch, so a type outside chest1 to chest6 shows it
            // at its previous placement and settings.
            instance._spotLight.enabled = true;

            // Each case reads five settings from its own constants block; a new chest type needs
            // its own case here to be aimed at.
            switch (type_) {
                case VirtualGood.Type.chest1: {
                    instance.transform.position = Constants.SHOP_SPOTLIGHT.CHEST1.POSITION;
                    // Rotation is stored as Euler angles and converted to a quaternion.
                    instance.transform.rotation = Quaternion.Euler(Constants.SHOP_SPOTLIGHT.CHEST1.ROTATION);
                    instance._spotLight.intensity = Constants.SHOP_SPOTLIGHT.CHEST1.INTENSITY;
                    instance._spotLight.range = Constants.SHOP_SPOTLIGHT.CHEST1.RANGE;
                    instance._spotLight.spotAngle = Constants.SHOP_SPOTLIGHT.CHEST1.SPOT_ANGLE;
                    break;
                }
                
                // Same five settings as chest1, read from the CHEST2 constants.
                case VirtualGood.Type.chest2: {
                    instance.transform.position = Constants.SHOP_SPOTLIGHT.CHEST2.POSITION;
                    instance.transform.rotation = Quaternion.Euler(Constants.SHOP_SPOTLIGHT.CHEST2.ROTATION);
                    instance._spotLight.intensity = Constants.SHOP_SPOTLIGHT.CHEST2.INTENSITY;
                    instance._spotLight.range = Constants.SHOP_SPOTLIGHT.CHEST2.RANGE;
                    instance._spotLight.spotAngle = Constants.SHOP_SPOTLIGHT.CHEST2.SPOT_ANGLE;
                    break;
                }

                // Same five settings, read from the CHEST3 constants.
                case VirtualGood.Type.chest3: {
                    instance.transform.position = Constants.SHOP_SPOTLIGHT.CHEST3.POSITION;
                    instance.transform.rotation = Quaternion.Euler(Constants.SHOP_SPOTLIGHT.CHEST3.ROTATION);
                    instance._spotLight.intensity = Constants.SHOP_SPOTLIGHT.CHEST3.INTENSITY;
                    instance._spotLight.range = Constants.SHOP_SPOTLIGHT.CHEST3.RANGE;
                    instance._spotLight.spotAngle = Constants.SHOP_SPOTLIGHT.CHEST3.SPOT_ANGLE;
                    break;
                }

                // Same five settings, read from the CHEST4 constants.
                case VirtualGood.Type.chest4: {
                    instance.transform.position = Constants.SHOP_SPOTLIGHT.CHEST4.POSITION;
                    instance.transform.rotation = Quaternion.Euler(Constants.SHOP_SPOTLIGHT.CHEST4.ROTATION);
                    instance._spotLight.intensity = Constants.SHOP_SPOTLIGHT.CHEST4.INTENSITY;
                    instance._spotLight.range = Constants.SHOP_SPOTLIGHT.CHEST4.RANGE;
                    instance._spotLight.spotAngle = Constants.SHOP_SPOTLIGHT.CHEST4.SPOT_ANGLE;
                    break;
                }

                // Same five settings, read from the CHEST5 constants.
                case VirtualGood.Type.chest5: {
                    instance.transform.position = Constants.SHOP_SPOTLIGHT.CHEST5.POSITION;
                    instance.transform.rotation = Quaternion.Euler(Constants.SHOP_SPOTLIGHT.CHEST5.ROTATION);
                    instance._spotLight.intensity = Constants.SHOP_SPOTLIGHT.CHEST5.INTENSITY;
                    instance._spotLight.range = Constants.SHOP_SPOTLIGHT.CHEST5.RANGE;
                    instance._spotLight.spotAngle = Constants.SHOP_SPOTLIGHT.CHEST5.SPOT_ANGLE;
                    break;
                }

                // Same five settings, read from the CHEST6 constants.
                case VirtualGood.Type.chest6: {
                    instance.transform.position = Constants.SHOP_SPOTLIGHT.CHEST6.POSITION;
                    instance.transform.rotation = Quaternion.Euler(Constants.SHOP_SPOTLIGHT.CHEST6.ROTATION);
                    instance._spotLight.intensity = Constants.SHOP_SPOTLIGHT.CHEST6.INTENSITY;
                    instance._spotLight.range = Constants.SHOP_SPOTLIGHT.CHEST6.RANGE;
                    instance._spotLight.spotAngle = Constants.SHOP_SPOTLIGHT.CHEST6.SPOT_ANGLE;
                    break;
                }
            }
        }

        #endregion


        //####################################################################################################################################
        // PRIVATE

        #region PRIVATE

        private Light _spotLight;
        /// <summary>
        /// The last spotlight to wake becomes the one that every call reaches.
        /// </summary>
        private static OptionChestsLightSpot instance;


        private void Awake() {
            instance = this;

            // Requires a Light on the same GameObject, because both static calls use _spotLight
            // without a check.
            _spotLight = GetComponent<Light>();
        }

        #endregion
    }
} // namespace Shop

/*
 * Stores three public float settings on a Unity component, editable in the Inspector.
 */
using UnityEngine;
using UnityEngine.UI;

namespace BRIDAVEX
{
    public class VehicleViewConfig : MonoBehaviour
    {
        public float viewDistance = 10.0f;
        public float viewHeight = 3.5f;
        public float viewHeight_Ratio = 10.0f;
    }
}

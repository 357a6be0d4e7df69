// Stand-in for Unity Standard Assets' Blur image effect (not available here): a component that is only switched on and off.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
    public class Blur : MonoBehaviour
    {
    }
}

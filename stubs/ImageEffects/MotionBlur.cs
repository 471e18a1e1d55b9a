// Stand-in for the standard assets' MotionBlur image effect: a camera component with nothing
// behind it, as nothing is rendered here.
using UnityEngine;

public class MotionBlur : MonoBehaviour
{
}

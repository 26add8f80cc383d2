// Stand-in for the push-notification (APNs) bridge component: no push service is here, so it
// registers nothing and receives nothing.
using UnityEngine;

public class APNComponent : MonoBehaviour
{
}

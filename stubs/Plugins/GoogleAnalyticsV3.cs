// Stand-in for the Google Analytics v3 plugin, a tracking service that can't be had here: the
// component the game looks up, which tracks nothing.
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour
{
}

// Stand-in for hoMove, the waypoint mover of the Simple Waypoint System plug-in:
// Level4Start only enables and disables it, so it is an empty MonoBehaviour.
using UnityEngine;

public class hoMove : MonoBehaviour
{
}

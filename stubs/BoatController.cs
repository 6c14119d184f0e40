// Stand-in for the boat-driving component that boatUnloaded links; no script calls a member of it.
using UnityEngine;

public class BoatController : MonoBehaviour
{
}

// Stand-in for Landscape Builder (outside code): the scene's lighting component, handed to the water; the scripts use none of its members.
using UnityEngine;

public class LBLighting : MonoBehaviour {
}

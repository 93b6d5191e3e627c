// Stand-in for the first-person controller of Unity's Standard Assets. The scripts only switch it
// on and off, so it holds nothing more.
using UnityEngine;

public class FirstPersonController : MonoBehaviour
{
}

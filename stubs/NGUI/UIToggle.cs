// Stand-in for NGUI's UIToggle: the game only lists toggles, so the component holds nothing.
using UnityEngine;

public class UIToggle : MonoBehaviour { }

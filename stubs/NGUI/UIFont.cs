// Stand-in for NGUI's UIFont: a font asset the game hands to labels; it holds nothing of its own.
using UnityEngine;

public class UIFont : Object { }

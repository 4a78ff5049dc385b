/*
 * Declares a behaviour with no fields or methods.
 */
using UnityEngine;

public class Level_Manager : MonoBehaviour
{
}

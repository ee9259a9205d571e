/*
 * Empty component that adds nothing beyond MonoBehaviour.
 */
using UnityEngine;

public class CollisionHandler : MonoBehaviour {}

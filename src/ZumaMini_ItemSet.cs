/*
 * Marker component; the controller keeps one random ItemSet and destroys the others.
 */
using UnityEngine;

public class ZumaMini_ItemSet : MonoBehaviour 
{
}

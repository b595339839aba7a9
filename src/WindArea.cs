/*
 * Wind data; a disk inside it gets direction times strenght force.
 */
using UnityEngine;

public class WindArea : MonoBehaviour
{
    public float strenght;
    public Vector3 direction;
}

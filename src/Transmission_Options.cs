/*
 * Holds one gear's acceleration and top speed, serializable for the Unity Inspector.
 */
using UnityEngine;

[System.Serializable]
public class Transmission_Options
{
    public float GearAcceleration;
    public float GearMaxSpeed;
}

// Stand-in for the car controller asset's mobile buttons (RCC_MobileButtons): it keeps and prints
// the chosen controller.
using System;
using UnityEngine;

public class RCC_MobileButtons : MonoBehaviour
{
    /// <summary>0 arrow buttons, 1 tilt, 2 steering wheel.</summary>
    public int controller;

    public void ChangeController(int index)
    {
        controller = index;
        Console.WriteLine("RCC_MobileButtons: controller " + index);
    }
}

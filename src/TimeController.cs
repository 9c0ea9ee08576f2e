using UnityEngine;

public class TimeController : MonoBehaviour
{
    // Set by level when the hits run out and by ParkingLot when the car is parked.
    public static bool isTimeOver;
    public static bool parktest;
}

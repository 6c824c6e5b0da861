// A plain stand-in for the car-physics asset's settings: only the two steering flags GManager sets.
public class RCC_Settings
{
    public static RCC_Settings instance = new RCC_Settings();
    public bool useSteeringWheelForSteering;
    public bool useAccelerometerForSteering;
}

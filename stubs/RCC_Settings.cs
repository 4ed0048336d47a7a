// Stand-in for the settings of the car-controller asset that drives the cars, which can't be had
// here: one settings instance holding the two steering flags that the game sets.
public class RCC_Settings {
	public static readonly RCC_Settings Instance = new RCC_Settings ();
	public bool useAccelerometerForSteering;
	public bool useSteeringWheelForSteering;
}

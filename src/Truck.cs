/*
 * Drives a truck through the motors of its child wheel joints. The public TruckMove only sets a
 * target speed. Update then moves the current speed toward that target by softStartStep each frame
 * and writes each value to every wheel motor. The end-game event stops the motors and blocks all
 * later motor writes.
 */
using UnityEngine;
using DG.Tweening;

public class Truck : Singleton<Truck>
{
	public float  truckSpeed = 200f;
	public  WheelJoint2D[] wheels;

    private float curSpeed;
    private float toSpeed;

	public float softStartStep = 0.01f;

	private bool lockMove;

	public void TruckMove(bool isMove, DurectionTruck dir) {
		if (!isMove) {
			toSpeed = 0;
		}
		else {
			// Right maps to a negative motor speed and left to a positive one.
			if (dir == DurectionTruck.right)
				toSpeed = -truckSpeed;
			else
			if (dir == DurectionTruck.left)
				toSpeed = truckSpeed;
		}
   	}

	private void TruckMove(float speed) {
        if ( wheels != null && lockMove == false) 
        	foreach (var wheel in wheels) {
           	    JointMotor2D motor = wheel.motor;
           	    motor.motorSpeed = speed;
           	    wheel.motor = motor;
			}
	}

	private void OnEndGame(object arg) {
		TruckMove(0);
		lockMove = true;
	}

    // Use this for initialization
    void Start()
    {
		wheels = GetComponentsInChildren<WheelJoint2D> ();
		EventManager.Subscribe(GameController.eEndGame, OnEndGame);
    }

    // Update is called once per frame
    void Update()
    {
        if (curSpeed != toSpeed)
        {
			// Snapping to the target when within one step keeps the speed from overshooting and
			// flipping around it.
			if (Mathf.Abs(curSpeed - toSpeed) <= softStartStep)  curSpeed = toSpeed;
            else
            if (curSpeed < toSpeed) curSpeed += softStartStep;
            else curSpeed -= softStartStep;
			TruckMove(curSpeed);
        }
    }

	void OnDestroy() {
		EventManager.Unsubscribe(GameController.eEndGame, OnEndGame);
	}
}

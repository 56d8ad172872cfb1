/*
 * Each frame sets the steering direction and strength: outside the GAME menu state the direction
 * is cleared; in any mode but gyro the strength is fixed at 1 and the direction is left to touch
 * input; in gyro mode both come from the device's sideways tilt.
 */
using UnityEngine;

public class InputManager : Singleton<InputManager>
{
    /// <summary>
    /// The tilt at which strength reaches full.
    /// </summary>
    private const float k = 0.15f;

    private GameManager gManager;
    private GameManager GManager
    {
        get
        {
            if (gManager == null)
                gManager = Singleton<GameManager>.Instance;
            return gManager;
        }
    }

    public Dirrection Current { get; set; }
    public float RotateStrength { get; private set; }

    private bool isTilt;
    private void Update()
    {
        if (Singleton<UIManager>.Instance.State != MenuState.GAME)
        {
            Current = Dirrection.NONE;
            return;
        }


        if (GManager.InputMode != InputMode.GYRO)
        {
            RotateStrength = 1f;
            return;
        }
        
        isTilt = false;
        // Lerp clamps t to 0..1, so x = -0.06 gives 0.06 / 0.15 = 0.4 and any |x| of 0.15 or more
        // gives 1.
        RotateStrength = Mathf.Lerp(0, 1, Mathf.Abs(Input.acceleration.x) / k);
        if (Input.acceleration.x < 0f)
        {
            Current = Dirrection.LEFT;
            isTilt = true;
        }
        if (Input.acceleration.x > 0f)
        {
            Current = Dirrection.RIGHT;
            isTilt = true;
        }
        // Only an exact 0 reading leaves the direction at NONE.
        if(!isTilt)
            Current = Dirrection.NONE;
    }
}

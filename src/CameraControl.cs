/*
 * Wraps one input binding (a key, a mouse axis or both) with a target and a step size, and turns
 * it into a per-frame amount through Value. Value reads the mouse axis chosen by mouseCode first.
 * It falls back to the held key only when that axis gives zero.
 */
using System;
using UnityEngine;


[Serializable()]
public class CameraControl
{

    [SerializeField]
    private MouseCodeEnum mouseCode;
    [SerializeField]
    private KeyCode keyCode;
    [SerializeField]
    private TargetEnum target = TargetEnum.Distance;
    [SerializeField]
    private float stepSize = 1F;


    public CameraControl()
    {
        stepSize = 1F;
    }

    public CameraControl(TargetEnum argTarget, KeyCode argKeyCode, float argStepSize)
    {
        target = argTarget;
        keyCode = argKeyCode;
        stepSize = argStepSize;
    }

    public CameraControl(TargetEnum argTarget, MouseCodeEnum argMouseCode, float argStepSize)
    {
        target = argTarget;
        mouseCode = argMouseCode;
        stepSize = argStepSize;
    }

    public CameraControl(TargetEnum argTarget, KeyCode argKeyCode, MouseCodeEnum argMouseCode, float argStepSize)
    {
        target = argTarget;
        keyCode = argKeyCode;
        mouseCode = argMouseCode;
        stepSize = argStepSize;
    }

    public TargetEnum Target
    {
        get
        {
            return target;
        }
        set
        {
            target = value;
        }
    }

    public float StepSize
    {
        get
        {
            return stepSize;
        }
        set
        {
            stepSize = value;
        }
    }

    public MouseCodeEnum MouseCode
    {
        get
        {
            return mouseCode;
        }
        set
        {
            mouseCode = value;
        }
    }

    public KeyCode KeyCode
    {
        get
        {
            return keyCode;
        }
        set
        {
            keyCode = value;
        }
    }

    public bool IsPressed
    {
        get
        {
            return Input.GetKey(keyCode);
        }
    }

    /// <summary>
    /// Axes scale by StepSize, 100 and deltaTime, while the key gives StepSize times deltaTime:
    /// StepSize 2, deltaTime 0.02 and axis 0.1 give 0.4, and the key alone gives 0.04.
    /// </summary>
    public float Value
    {
        get
        {
            float inputValue = 0F;

            switch (mouseCode)
            {
                case MouseCodeEnum.ScrollWheel:
                    // Negated, so scrolling forward yields a negative amount.
                    inputValue = -Input.GetAxis("Mouse ScrollWheel") * StepSize * 100 * Time.deltaTime;
                    break;
                case MouseCodeEnum.X:
                    inputValue = Input.GetAxis("Mouse X") * StepSize * 100 * Time.deltaTime;
                    break;
                case MouseCodeEnum.Y:
                    inputValue = Input.GetAxis("Mouse Y") * StepSize * 100 * Time.deltaTime;
                    break;

            }

            // A mouseCode outside these three cases leaves 0 here, so the key alone decides.
            if(inputValue == 0 && IsPressed)
            {
                inputValue = StepSize * Time.deltaTime;
            }

            return inputValue;
        }
    }
}

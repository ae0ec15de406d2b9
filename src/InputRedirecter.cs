/*
 * Polls Unity input and turns it into C# events. Update fires one-shot events for the Interaction
 * button, Enter, and presses and releases of the Vertical and Horizontal buttons, passing the axis
 * sign as the direction. FixedUpdate fires AxisMoved with both axis values on every physics step
 * while either axis is past a dead zone. Create builds the single hosting game object, and
 * listeners subscribe through Instance.
 */
using System;

using UnityEngine;

public class InputRedirecter : MonoBehaviour
{
    /// <summary>
    /// Dead zone: an axis value whose magnitude is 0.1 or less counts as zero.
    /// </summary>
    private const float MOVEMENT_THRESHOLD = 0.1f;

    public static InputRedirecter Instance { get; private set; }

    public event EventHandler<AxisMovedEventArgs> AxisMoved;

    public event EventHandler<AxisKeyEventArgs> VerticalAxisKeyDown;
    public event EventHandler<AxisKeyEventArgs> VerticalAxisKeyUp;

    public event EventHandler<AxisKeyEventArgs> HorizontalAxisKeyDown;
    public event EventHandler<AxisKeyEventArgs> HorizontalAxisKeyUp;

    public event EventHandler<EventArgs> EnterPressed;

    public event EventHandler<EventArgs> InteractionPressed;

    private void Awake()
    {            
    }


    /// <summary>
    /// Instance stays null until this runs; each call makes a new object and replaces Instance.
    /// </summary>
    public static void Create()
    {
        GameObject newInputRedirecter = new GameObject("InputRedirecter");
        Instance = newInputRedirecter.AddComponent<InputRedirecter>();
    }

    void Update()
    {
        if (Input.GetButtonDown("Interaction"))
        {
            if (this.InteractionPressed != null)
            {
                this.InteractionPressed(this, EventArgs.Empty);
            }
        }


        if (Input.GetButtonDown("Vertical"))
        {
            if (this.VerticalAxisKeyDown != null)
            {
                // Mathf.Sign returns 1 for zero, so a press read while the axis is still 0 reports
                // direction 1.
                this.VerticalAxisKeyDown(this, new AxisKeyEventArgs(Mathf.Sign(Input.GetAxis("Vertical"))));
            }
        }
        else if (Input.GetButtonUp("Vertical"))
        {
            // Checked only when the button was not pressed in this frame, so a press and release
            // in one frame reports only the press.
            if (this.VerticalAxisKeyUp != null)
            {
                this.VerticalAxisKeyUp(this, new AxisKeyEventArgs(Mathf.Sign(Input.GetAxis("Vertical")))); ;
            }
        }

        if (Input.GetButtonDown("Horizontal"))
        {
            if (this.HorizontalAxisKeyDown != null)
            {
                this.HorizontalAxisKeyDown(this, new AxisKeyEventArgs(Mathf.Sign(Input.GetAxis("Horizontal"))));
            }
        }
        else if (Input.GetButtonUp("Horizontal"))
        {
            if (this.HorizontalAxisKeyUp != null)
            {
                this.HorizontalAxisKeyUp(this, new AxisKeyEventArgs(Mathf.Sign(Input.GetAxis("Horizontal")))); ;
            }
        }

        if (Input.GetKeyDown(KeyCode.Return))
        {
            if (this.EnterPressed != null)
            {
                this.EnterPressed(this, EventArgs.Empty);
            }
        }
    }

    void FixedUpdate()
    {
        // Example: an axis at 0.05 becomes 0, and one at -0.3 stays -0.3.
        float hMovement = Mathf.Abs(Input.GetAxis("Horizontal")) > MOVEMENT_THRESHOLD ? Input.GetAxis("Horizontal") : 0.0f;
        float vMovement = Mathf.Abs(Input.GetAxis("Vertical")) > MOVEMENT_THRESHOLD ? Input.GetAxis("Vertical") : 0.0f;

        // Fires on every physics step while the axis is held, not only when the value changes.
        if (Mathf.Abs(hMovement) > MOVEMENT_THRESHOLD || Mathf.Abs(vMovement) > MOVEMENT_THRESHOLD)
        {
            if (this.AxisMoved != null)
            {
                this.AxisMoved(this, new AxisMovedEventArgs(hMovement, vMovement));
            }
        }
    }

    public class AxisMovedEventArgs : EventArgs
    {
        public float HorizontalMovement { get; private set; }
        public float VerticalMovement { get; private set; }

        public AxisMovedEventArgs(float hMovement, float vMovement) {
            this.HorizontalMovement = hMovement;
            this.VerticalMovement = vMovement;
        }
    }

    public class AxisKeyEventArgs : EventArgs
    {
        public float Direction { get; private set; }

        public AxisKeyEventArgs(float direction) {
            this.Direction = direction;
        }
    }
}

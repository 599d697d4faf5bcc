/*
 * Drives the three input readers frame by frame through the test engine's fake mouse,
 * accelerometer and UI hit areas, checking the TouchInput value each reader reports. Frame sets
 * the pointer and press state, advances one engine frame, then passes the shared touch field to
 * the reader, so each reader builds on its own previous result as it does in the game loop. Wait
 * feeds forty idle frames between gestures so that timing windows such as the double-tap one
 * expire before the next check.
 */
using Player;
using Player.Garden;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

public class InputTests
{
    /// <summary>
    /// Matches the readers' signature, which updates the previous TouchInput in place.
    /// </summary>
    delegate void Reader(ref TouchInput input);

    TouchInput touch = TouchInput.NOTOUCH;
    /// <summary>
    /// Only x ever changes, so y stays 600, as the drag position check below shows.
    /// </summary>
    Vector3 pointer = new Vector3(960f, 600f, 0f);

    /// <summary>
    /// Zero acceleration and a released mouse, followed by one frame, clear any input left over
    /// from an earlier test.
    /// </summary>
    public InputTests()
    {
        TestScene.Load();
        Input.acceleration = Vector3.zero;
        Input.mousePressed = false;
        EngineLoop.RunFrame();
    }

    TouchInput Frame(Reader read, bool pressed, float x = -1f)
    {
        // A negative x keeps the previous pointer position.
        if (x >= 0f)
            pointer.x = x;
        Input.mousePosition = pointer;
        Input.mousePressed = pressed;
        EngineLoop.RunFrame();
        read(ref touch);
        return touch;
    }

    void Wait(Reader read)
    {
        for (int i = 0; i < 40; i++)
            Frame(read, false);
    }

    [Fact]
    public void MainInputReadsTapsSwipesLongPressStationaryAndShake()
    {
        InputManager input = new InputManager(0.3f, 0.5f, 2f);
        Reader read = input.UpdateInputMain;
        // A press reads DOWN, the release reads TAP, and an immediate second press reads
        // DOUBLETAP.
        Assert.Equal(TouchInput.DOWN, Frame(read, true, 960f));
        Assert.Equal(TouchInput.TAP, Frame(read, false));
        Assert.Equal(TouchInput.DOUBLETAP, Frame(read, true));
        Wait(read);

        Frame(read, true, 960f);
        Frame(read, true, 1300f);
        // A 340-unit move to the right over held frames reads SWIPERIGHT on release, and the
        // 360-unit move left below reads SWIPELEFT.
        Assert.Equal(TouchInput.SWIPERIGHT, Frame(read, false));
        Wait(read);
        Frame(read, true, 960f);
        Frame(read, true, 600f);
        Assert.Equal(TouchInput.SWIPELEFT, Frame(read, false));
        Wait(read);

        Frame(read, true, 960f);
        // A 10-unit move while held reads STATIONARY, and after forty more held frames the release
        // reads TOUCHENDED rather than TAP.
        Assert.Equal(TouchInput.STATIONARY, Frame(read, true, 970f));
        for (int i = 0; i < 40; i++)
            Frame(read, true);
        Assert.Equal(TouchInput.TOUCHENDED, Frame(read, false));

        Input.acceleration = new Vector3(3f, 0f, 0f);
        // Acceleration alone, with no touch, reads SHAKE.
        Assert.Equal(TouchInput.SHAKE, Frame(read, false));
    }

    [Fact]
    public void MainInputSwipesOnlyInTheSwipeAreaAndIgnoresUI()
    {
        InputManager input = new InputManager(0.3f, 0.5f, 2f);
        Reader read = input.UpdateInputMain;
        Frame(read, true, 100f);
        Frame(read, true, 440f);
        // The same 340-unit move starting at x 100 reads TAP rather than a swipe, so that start
        // lies outside the swipe area.
        Assert.Equal(TouchInput.TAP, Frame(read, false));
        Wait(read);

        EventSystem.current.uiAreas.Add(new Rect(900f, 500f, 200f, 200f));
        TouchInput onUI = Frame(read, true, 960f);
        // The rect is removed before asserting, so a failed assert cannot leave it in place for
        // later tests.
        EventSystem.current.uiAreas.Clear();
        Assert.Equal(TouchInput.NOTOUCH, onUI);
    }

    [Fact]
    public void MiniGameInputReadsDragAndUpAndIgnoresUI()
    {
        InputManager input = new InputManager(0.3f, 0.5f, 2f);
        Reader read = input.UpdateInputMini;
        // The press frame is also a held frame, which reads as DRAG.
        Assert.Equal(TouchInput.DRAG, Frame(read, true, 960f));
        Assert.Equal(TouchInput.DRAG, Frame(read, true, 1000f));
        // pointerData holds the latest pointer position, including the fixed y.
        Assert.Equal(new Vector2(1000f, 600f), input.pointerData.Position);
        Assert.Equal(TouchInput.UP, Frame(read, false));

        EventSystem.current.uiAreas.Add(new Rect(900f, 500f, 200f, 200f));
        TouchInput onUI = Frame(read, true);
        EventSystem.current.uiAreas.Clear();
        Assert.Equal(TouchInput.NOTOUCH, onUI);
    }

    [Fact]
    public void GardenInputReadsTapDoubleTapInSequenceDragStationaryAndUp()
    {
        InputGarden garden = new InputGarden(0.3f, 5f);
        GameSubState state = GameSubState.SEQUENCE;
        // The lambda captures state, so reassigning it below changes what the reader sees.
        Reader read = (ref TouchInput i) => garden.UpdateInput(ref i, state);
        // In SEQUENCE a press reads TAP at once, the release reads UP, and a quick second press
        // reads DOUBLETAP.
        Assert.Equal(TouchInput.TAP, Frame(read, true, 960f));
        Assert.Equal(TouchInput.UP, Frame(read, false));
        Assert.Equal(TouchInput.DOUBLETAP, Frame(read, true));
        Frame(read, false);
        Wait(read);

        state = GameSubState.PLAY;
        Frame(read, true);
        Frame(read, false);
        // In PLAY the same quick pair of presses does not read DOUBLETAP.
        Assert.NotEqual(TouchInput.DOUBLETAP, Frame(read, true));
        Frame(read, false);
        Wait(read);

        Frame(read, true);
        // A 40-unit held move reads DRAG, and twenty still frames later it has become STATIONARY.
        Assert.Equal(TouchInput.DRAG, Frame(read, true, 1000f));
        for (int i = 0; i < 20; i++)
            Frame(read, true);
        Assert.Equal(TouchInput.STATIONARY, touch);
        EventSystem.current.uiAreas.Add(new Rect(900f, 500f, 200f, 200f));
        TouchInput onUI = Frame(read, true);
        EventSystem.current.uiAreas.Clear();
        // UI still masks a press in the middle of a hold, and the release afterwards still reads
        // UP.
        Assert.Equal(TouchInput.NOTOUCH, onUI);
        Assert.Equal(TouchInput.UP, Frame(read, false));
    }
}

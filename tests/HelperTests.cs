/*
 * Covers the small scene helpers, buttons, dialogs, pooling and singletons on the fake Unity host.
 * Scenes are built inside a Host.LoadScene callback whose objects are captured in locals. Time
 * then advances with Host.Run or Host.Step before the effects are asserted. Private settings are
 * written through the Set reflection helper, and press, release and click input comes from the
 * simulated UI item calls.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HelperTests
{
    static void Set(object o, string field, object value)
    {
        // Only non-public instance fields are searched, so a public field of that name is not
        // found here.
        System.Reflection.FieldInfo f = o.GetType().GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
        // An int value given for an enum field is converted with Enum.ToObject, e.g. 0 for
        // ExitBehaviour.
        f.SetValue(o, f.FieldType.IsEnum ? Enum.ToObject(f.FieldType, value) : value);
    }

    static T Make<T>(string name) where T : Component
    {
        return new GameObject(name).AddComponent<T>();
    }

    static Vector2 DayMonth(int daysAhead)
    {
        DateTime d = DateTime.Now.AddDays(daysAhead);
        // Keeps only day in x and month in y, dropping the year, which is how DateEnabled start
        // dates are given.
        return new Vector2(d.Day, d.Month);
    }

    [Fact]
    public void SceneHelpersFollowWhatTheyTrack()
    {
        Game.Reset();
        Image target = null;
        ColorMatch match = null;
        FaceCamera face = null;
        StayForward stay = null;
        UVScroll uv = null;
        TextAdjuster right = null;
        LeftTextAdjuster left = null;
        FPSCounter fps = null;
        DateEnabled off = null;
        AlarmClock clock = null;
        PortalPopup popup = null;
        Host.LoadScene("Helpers", () =>
        {
            Camera cam = Make<Camera>("Camera");
            // Tagged as the main camera and placed at z −10, opposite the Face object at z 10.
            cam.tag = "MainCamera";
            cam.transform.position = new Vector3(0f, 0f, -10f);
            match = Make<ColorMatch>("Match");
            match.me = match.gameObject.AddComponent<Image>();
            match.target = target = Make<Image>("Target");
            face = Make<FaceCamera>("Face");
            face.transform.position = new Vector3(0f, 0f, 10f);
            stay = Make<StayForward>("Stay");
            stay.transform.parent = new GameObject("Turned").transform;
            // The parent is turned 90° about Y, yet StayForward is expected to keep facing +z.
            stay.transform.parent.rotation = Quaternion.Euler(0f, 90f, 0f);
            uv = Make<UVScroll>("UV");
            uv.material = new Material(Shader.Find("Standard"));
            // The scroll offset is expected to equal this local position, 2 and 3.
            uv.transform.localPosition = new Vector3(2f, 3f, 0f);
            tk2dTextMesh text = Make<tk2dTextMesh>("Text");
            // Four characters; the adjusters are expected to end at x 1.8 and −1.2 from this text.
            text.text = "abcd";
            right = Make<MeshRenderer>("Right").gameObject.AddComponent<TextAdjuster>();
            right.text = text;
            left = Make<MeshRenderer>("Left").gameObject.AddComponent<LeftTextAdjuster>();
            left.text = text;
            fps = Make<tk2dTextMesh>("FPS").gameObject.AddComponent<FPSCounter>();
            off = Make<DateEnabled>("Event");
            // Starting five days from now, with the component's duration, the object is expected
            // to be disabled today.
            off.startDate = DayMonth(5);
            clock = Make<Image>("Clock").gameObject.AddComponent<AlarmClock>();
            popup = Make<PortalPopup>("Popup");
        });
        target.color = Color.red;
        // Closing the popup before any frame runs must still leave it inactive.
        popup.CloseOnClick();
        Host.Run(0.6f);
        Assert.Equal(Color.red, match.me.color);
        Assert.Equal(-1f, face.transform.forward.z, 3);
        Assert.True((face.transform.rotation * Vector3.up).y < 0f);
        Assert.Equal(1f, stay.transform.forward.z, 3);
        Assert.Equal(2f, uv.material.GetVector("_offset").x);
        Assert.Equal(3f, uv.material.GetVector("_offset").y);
        Assert.Equal(1.8f, right.transform.localPosition.x, 3);
        Assert.Equal(-1.2f, left.transform.localPosition.x, 3);
        Assert.Equal("FPS: 30", fps.GetComponent<tk2dTextMesh>().text);
        Assert.Equal(-6.4f, fps.transform.position.x, 3);
        Assert.False(off.gameObject.activeSelf);
        Assert.True(clock.transform.localScale.x > 1f);
        Assert.False(popup.gameObject.activeSelf);
        Assert.DoesNotContain("Exception", Game.Log);
    }

    [Theory]
    [InlineData(5, 370, true)]
    [InlineData(5, 300, false)]
    [InlineData(-5, 10, true)]
    public void DateEnabledCountsFromThisOrLastYearsStart(int startInDays, int duration, bool on)
    {
        // Checks against both this year's and last year's start: 5 days ahead with 370 days counts
        // from last year and is on, with 300 days it is off, and 5 days ago with 10 days is on.
        Assert.Equal(on, DateEnabled.IsOnPeriod(DayMonth(startInDays), duration));
    }

    [Fact]
    public void AnimationEventsSwitchObjectsAndStateExitEndsTheAnimator()
    {
        Game.Reset();
        GameObject[] objects = null;
        OnOffAnimEvent meteor = null;
        Animator pop = null;
        Host.LoadScene("Anim", () =>
        {
            GameObject holder = new GameObject("Holder");
            objects = new[] { new GameObject("A"), new GameObject("B") };
            foreach (GameObject o in objects)
            {
                o.transform.parent = holder.transform;
                o.SetActive(false);
            }
            meteor = Make<OnOffAnimEvent>("Meteor");
            Set(meteor, "objects", objects);
            Animator a = meteor.GetComponent<Animator>();
            a.AddClip("Idle", 1f);
            AnimatorClip walk = a.AddClip("Run", 0.5f);
            // Events fire in time order; at 0.15 s only SwitchOn(1) has run, turning on object B
            // while A stays off.
            walk.AddEvent(0.1f, "SwitchOn", 1);
            walk.AddEvent(0.2f, "SwitchOn", -1);
            // The -1 call leaves both objects active; Instatiate adds a third child under Holder.
            walk.AddEvent(0.3f, "Instatiate", 0);
            walk.AddEvent(0.4f, "AnimationFinished");
            // The state-exit behaviour with its default setting leaves the meteor inactive when
            // the clip ends; ExitBehaviour 0 on Pop destroys the object instead.
            a.AddBehaviour(new AnimationStateExit());
            meteor.gameObject.AddComponent<AnimPlayer>().anim = "Run";
            pop = Make<Animator>("Pop");
            pop.AddClip("Pop", 0.2f);
            AnimationStateExit destroy = new AnimationStateExit();
            Set(destroy, "ExitBehaviour", 0);
            pop.AddBehaviour(destroy);
        });
        bool finished = false;
        meteor.meteorAnimationFinished = () => finished = true;
        Host.Run(0.15f);
        Assert.False(objects[0].activeSelf);
        Assert.True(objects[1].activeSelf);
        Host.Run(0.5f);
        Assert.True(objects.All(o => o.activeSelf) && finished);
        Assert.Equal(3, objects[0].transform.parent.childCount);
        Assert.False(meteor.gameObject.activeSelf);
        Assert.Null(GameObject.Find("Pop"));

        // Each enable plays the AnimPlayer's clip again.
        finished = false;
        // Re-enabling replays the AnimPlayer clip, so the finish callback fires again.
        meteor.gameObject.SetActive(true);
        Host.Run(0.5f);
        Assert.True(finished);
        Assert.DoesNotContain("Exception", Game.Log);
    }

    [Fact]
    public void ButtonsDialogPoolAndSingletonAnswerTheirCallers()
    {
        Game.Reset();
        AVtk2dAnimatorButton anim = null;
        AVtk2dSpriteButton sprite = null;
        FXManager fx = null;
        Host.LoadScene("Buttons", () =>
        {
            // A click sound clip lets the button clicks be checked through the source's last
            // played clip.
            Make<AudioManager>("Audio").uiClick = new AudioClip();
            fx = Make<FXManager>("FX");
            anim = Make<AVtk2dAnimatorButton>("AnimButton");
            anim.GetComponent<tk2dSpriteAnimator>().Library = new tk2dSpriteAnimation("Idle", "Pressed");
            // Clip id 1 is "Pressed" in the two-clip library; a press also shifts children by
            // 0.035 in x.
            anim.DefaultPressClipId = 1;
            new GameObject("Label").transform.parent = anim.transform;
            sprite = Make<AVtk2dSpriteButton>("SpriteButton");
            sprite.GetComponent<tk2dSprite>().Collection = new tk2dSpriteCollectionData("Up", "Down");
            sprite.PressedID = 1;
        });
        // One frame lets the buttons initialise before input is simulated.
        Host.Step();
        Transform label = anim.transform.GetChild(0);
        anim.UIItem.SimulateDown();
        Assert.Equal("Pressed", anim.Sprite.CurrentClip.name);
        Assert.Equal(0.035f, label.localPosition.x, 4);
        anim.UIItem.SimulateUp();
        Assert.Equal("Idle", anim.Sprite.CurrentClip.name);
        Assert.Equal(0f, label.localPosition.x, 4);
        sprite.UIItem.SimulateDown();
        Assert.Equal("Down", sprite.Sprite.CurrentSprite.name);
        sprite.UIItem.SimulateUp();
        Assert.Equal("Up", sprite.Sprite.CurrentSprite.name);
        object sender = null;
        anim.OnClick += (b, e) => sender = b;
        // AddExtraOnClickEvent is called after subscribing, and the handler is expected to receive
        // the button itself as sender.
        anim.AddExtraOnClickEvent();
        anim.UIItem.SimulateClick();
        Assert.Same(anim, sender);
        sprite.OnClick += (b, e) => sender = b;
        sprite.AddExtraOnClickEvent();
        sprite.UIItem.SimulateClick();
        Assert.Same(sprite, sender);
        Assert.Equal(AudioManager.Instance.uiClick, AudioManager.Instance.GetComponent<AudioSource>().lastPlayed);

        // A disabled button neither animates, shifts its children nor clicks.
        AudioManager.Instance.GetComponent<AudioSource>().lastPlayed = null;
        foreach (Component b in new Component[] { anim, sprite })
            b.GetType().GetMethod("DisablePress", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(b, null);
        anim.UIItem.SimulateDown();
        sprite.UIItem.SimulateDown();
        Assert.Equal("Idle", anim.Sprite.CurrentClip.name);
        Assert.Equal(0f, label.localPosition.x, 4);
        Assert.Equal("Up", sprite.Sprite.CurrentSprite.name);
        sprite.UIItem.SimulateClick();
        Assert.Null(AudioManager.Instance.GetComponent<AudioSource>().lastPlayed);

        foreach (string said in new[] { "yes", "no" })
        {
            bool? answer = null;
            AVDialogBox.CreateYesNoBox("Quit", "Sure?", b => answer = b);
            // The fake Android dialog answers, and one Step delivers the callback and removes the
            // box.
            AVAndroidInterface.Dialog.Answer(said);
            Host.Step();
            Assert.Equal(said == "yes", answer);
            Assert.Null(GameObject.Find("AVDialogBox"));
        }

        // The wrapper shares the object's transform, and setting its name renames the GameObject.
        AVManagedGameObject managed = new AVManagedGameObject(anim.gameObject) { name = "Managed" };
        Assert.Same(anim.transform, managed.transform);
        Assert.Equal("Managed", anim.gameObject.name);
        AVPoolable pooled = anim.gameObject.AddComponent<AVPoolable>();
        AVPoolable returned = null;
        pooled.returnedToPool = p => returned = p;
        pooled.ReturnToPool();
        Assert.Same(pooled, returned);
        Assert.Same(fx, FXManager.Instance);
        Assert.NotNull(AVAchievementManager.Instance);
        // Reading Instance with no AVAchievementManager in the scene creates one and logs this
        // notice.
        Assert.Contains("An instance of AVAchievementManager was needed", Game.Log);
        Assert.DoesNotContain("Exception", Game.Log);
    }
}

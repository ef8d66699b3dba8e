/*
 * Tests the game's UI widgets, audio and timers on objects built in code rather than taken from a
 * level. Go makes a named object at a world position, optionally under a parent. Tick advances the
 * engine by whole frames, so the frame counts below stand for times. Temp finds the child
 * AudioSource that AudioManager keeps under AudioParent for a sound. Taps and drags go through the
 * host's pointer path, while some tests call a listener's handlers directly with empty event data.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;
using UnityEngine.UI;
using Xunit;
using Dir = SlideOrientationUnits.SliderVector;

public class WidgetTests
{
    private static void Tick(int frames = 1)
    {
        for (int i = 0; i < frames; i++)
        {
            // Each tick is one ConsoleHost.FrameTime. MoveMap below moves 20 units in two ticks at
            // speed 300, so a frame is 1/30 second and 30 ticks make one second.
            Engine.Tick(ConsoleHost.FrameTime);
        }
    }

    private static GameObject Go(string name, Transform parent = null, float x = 0f, float y = 0f)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent);
        go.transform.position = new Vector3(x, y);
        return go;
    }

    private static AudioSource Temp(string sound)
    {
        // Temporary sounds are children of AudioParent named after their sound type, so this finds
        // the source a sound was last played on.
        return AudioManager.Instance.transform.Find("AudioParent/" + sound).GetComponent<AudioSource>();
    }

    [Fact]
    public void ListenerReportsPointerEventsLongPressAndDropsClicksWithoutInput()
    {
        using (TestGame game = new TestGame())
        {
            List<string> got = new List<string>();
            GameObject go = Go("w");
            // The sound passed to Get plays on a click, which the check on the ds_success
            // temporary source confirms.
            UIEventListener l = UIEventListener.Get(go, AudioSoundType.ds_success);
            l.onClick = () => got.Add("click");
            l.onClickGo = g => got.Add("go " + g.name);
            l.onDown = (g, d) => got.Add("down");
            l.onUp = d => got.Add("up");
            l.onEnter = d => got.Add("enter");
            l.onExit = g => got.Add("exit " + g.name);
            l.onDragStart = (g, d) => got.Add("start " + d.position);
            l.onDrag = (g, d) => got.Add("drag " + d.delta);
            l.onDragEnd = (g, d) => got.Add("end " + d.position);
            l.onLongPress = g => got.Add("long " + g.name);
            PointerEventData e = new PointerEventData();
            // A tap reports down, up, click and the object. A drag from the origin to world x 100
            // starts at screen (960, 540) and ends at (1060, 540), so the world origin maps to the
            // screen centre.
            game.Host.Tap(go);
            game.Host.Drag(go, Go("to", null, 100f, 0f));
            // Enter and exit are called straight on the listener and still reach their handlers.
            l.OnPointerEnter(e);
            l.OnPointerExit(e);
            Assert.Equal(new[] { "down", "up", "click", "go w", "down", "start (960, 540)", "drag (100, 0)", "end (1060, 540)",
                "up", "enter", "exit w" }, got);
            Assert.Equal("ds_success", Temp("ds_success").lastPlayed.name);
            got.Clear();
            l.OnPointerDown(e);
            // After 29 frames, just under a second, there is no long press yet; by 60 frames it
            // has fired once.
            Tick(29);
            Assert.Equal(new[] { "down" }, got);
            Tick(31);
            Assert.Equal(new[] { "down", "long w" }, got);
            l.OnPointerUp(e);
            // Released after 20 frames, the press reports only down and up.
            l.OnPointerDown(e);
            Tick(20);
            l.OnPointerUp(e);
            Tick(20);
            // With isInput off, a tap still reports down and up but drops the click and its object
            // callback.
            GameController.Instance.isInput = false;
            game.Host.Tap(go);
            Assert.Equal(new[] { "down", "long w", "up", "down", "up", "down", "up" }, got);
        }
    }

    [Fact]
    public void RadioButtonFlipsOnceThenClearsItsListenerUnlessLooping()
    {
        using (TestGame game = new TestGame())
        {
            foreach (bool loop in new[] { false, true })
            {
                RadioButton r = Go("radio").AddComponent<RadioButton>();
                r.loop = loop;
                r.trueOption = Go("on");
                r.falseOption = Go("off");
                List<bool> got = new List<bool>();
                r.onValueChange = got.Add;
                // After the first frame the options match the off state: falseOption shown,
                // trueOption hidden.
                Tick();
                Assert.False(r.trueOption.activeSelf);
                Assert.True(r.falseOption.activeSelf);
                int others = 0;
                UIEventListener.Get(r.gameObject).onClick += () => others++;
                game.Host.Tap(r.gameObject);
                Assert.True(r.isOn && r.trueOption.activeSelf && !r.falseOption.activeSelf);
                // The second tap flips back only when looping; otherwise the first click left no
                // handler to run.
                game.Host.Tap(r.gameObject);
                // One-shot: the first click cleared every click handler, the one added by others too.
                Assert.Equal(loop ? new[] { true, false } : new[] { true }, got);
                Assert.Equal(loop ? 2 : 1, others);
                Assert.Equal(!loop, r.isOn);
                // A non-interactable button ignores taps, so the number of changes stays as it
                // was.
                r.interactable = false;
                game.Host.Tap(r.gameObject);
                Assert.Equal(loop ? 2 : 1, got.Count);
            }
        }
    }

    [Fact]
    public void PointButtonSlidesToTargetOnceAndReportsAtTheEnd()
    {
        using (TestGame game = new TestGame())
        {
            PointButton p = Go("point").AddComponent<PointButton>();
            p.pointObject = Go("knob");
            p.startPos = new Vector3(-50f, 0f);
            p.targetPos = new Vector3(50f, 0f);
            List<bool> got = new List<bool>();
            p.endAction = got.Add;
            Tick();
            Assert.Equal(p.startPos, p.pointObject.transform.localPosition);
            game.Host.Tap(p.gameObject);
            // The second tap lands during the slide and starts no second run.
            game.Host.Tap(p.gameObject);
            Tick();
            Assert.Empty(got);
            // By the fifth frame the knob sits exactly on targetPos, endAction has run once and
            // the button is no longer interactable, so the last tap and five more frames add
            // nothing.
            Tick(4);
            Assert.Equal(p.targetPos, p.pointObject.transform.localPosition);
            Assert.Equal((1, false), (got.Count, p.interactable));
            game.Host.Tap(p.gameObject);
            Tick(5);
            Assert.Single(got);
        }
    }

    [Fact]
    public void SwapButtonCallsBackOnTheLastFrameAndWrapsOnlyWhenLooping()
    {
        using (TestGame game = new TestGame())
        {
            foreach (bool loop in new[] { false, true })
            {
                SwapButton s = Go("swap").AddComponent<SwapButton>();
                s.img = s.gameObject.AddComponent<Image>();
                // There are three sprites, s0 to s2; each entry of shown is the sprite name
                // followed by the callback count.
                s.spriteList = Enumerable.Range(0, 3).Select(i => Resources.Load<Sprite>("s" + i)).ToList();
                s.loop = loop;
                int calls = 0;
                s.call = () => calls++;
                Tick();
                List<string> shown = new List<string>();
                for (int i = 0; i < 4; i++)
                {
                    game.Host.Tap(s.gameObject);
                    shown.Add(s.img.sprite.name + calls);
                }
                // Without looping, taps climb to s1, then s2, and stay on s2, calling back once on
                // reaching the last frame. With looping, the third tap wraps to s0 and the fourth
                // moves on to s1 with no further call, giving s10, s21, s01, s11.
                Assert.Equal(loop ? new[] { "s10", "s21", "s01", "s11" } : new[] { "s10", "s21", "s21", "s21" }, shown);
            }
        }
    }

    [Fact]
    public void CanvasButtonTogglesItsGroupAlphaAndPlaysItsSound()
    {
        using (TestGame game = new TestGame())
        {
            CanvasButton c = Go("canvasBtn").AddComponent<CanvasButton>();
            c.audioSound = AudioSoundType.mama_baga;
            List<bool> got = new List<bool>();
            c.onValueChange = got.Add;
            Tick();
            CanvasGroup group = c.GetComponent<CanvasGroup>();
            // After the first frame the button's CanvasGroup is transparent. A tap makes it
            // opaque, turns its interactable flag off, reports true and plays the sound on
            // AudioManager's own source rather than a temporary one.
            Assert.Equal(0f, group.alpha);
            game.Host.Tap(c.gameObject);
            Assert.Equal(1f, group.alpha);
            Assert.False(group.interactable);
            Assert.Equal(new[] { true }, got);
            Assert.Equal("mama_baga", AudioManager.Instance.GetComponent<AudioSource>().lastPlayed.name);
        }
    }

    [Fact]
    public void TabsShowTheirPageAndHideTheGroupsPrevious()
    {
        using (TestGame game = new TestGame())
        {
            TabPageGroup group = Go("tabs").AddComponent<TabPageGroup>();
            Tab[] tabs = Enumerable.Range(0, 2).Select(i => Go("tab" + i).AddComponent<Tab>()).ToArray();
            foreach (Tab t in tabs)
            {
                t.tabPageGroup = group;
                t.targetPage = Go(t.name + "page");
                t.selectBackground = Go(t.name + "bg");
            }
            // tabs[0] is set on before the first frame, which shows its page and background and
            // records it as the group's current tab and page.
            tabs[0].isOn = true;
            Tick();
            string State() => string.Join(",", tabs.Select(t => t.isOn + "/" + t.targetPage.activeSelf + "/" + t.selectBackground.activeSelf))
                + " " + group.currentSelectTab.name + " " + group.currentDisplayPage.name;
            Assert.Equal("True/True/True,False/False/False tab0 tab0page", State());
            game.Host.Tap(tabs[1].gameObject);
            // Tapping the selected tab again changes nothing: tab0 stays off with its page and
            // background hidden, and tab1 stays current.
            game.Host.Tap(tabs[1].gameObject);
            Assert.Equal("False/False/False,True/True/True tab1 tab1page", State());
        }
    }

    [Fact]
    public void SwipeGivesItsDirectionOrNone()
    {
        using (TestGame game = new TestGame())
        {
            SlideOrientationUnits s = Go("slide").AddComponent<SlideOrientationUnits>();
            List<Dir> got = new List<Dir>();
            s.Init(got.Add);
            GameObject to = Go("to");
            // Each drag from the origin is classed by its larger axis, so (100, 10) is right and
            // (10, -100) is down; the short (5, 5) gives none.
            foreach ((float x, float y) in new[] { (100f, 10f), (-100f, 10f), (10f, 100f), (10f, -100f), (5f, 5f) })
            {
                to.transform.position = new Vector3(x, y);
                game.Host.Drag(s.gameObject, to);
            }
            // After Close a drag reports nothing, so the list holds only the five answers.
            s.Close();
            game.Host.Drag(s.gameObject, to);
            Assert.Equal(new[] { Dir.right, Dir.left, Dir.up, Dir.down, Dir.none }, got);
        }
    }

    [Fact]
    public void MoveMapScrollsToItsEndThenRestartsOrStops()
    {
        using (new TestGame())
        {
            MoveMap m = Go("map").AddComponent<MoveMap>();
            m.speed = 300f;
            m.endPos = new Vector3(-25f, 0f);
            m.loop = false;
            int ends = 0;
            m.endCallBack = () => ends++;
            // At speed 300, each 1/30-second frame moves 10 units left, so two frames give -20.
            Tick(2);
            Assert.Equal(-20f, m.transform.localPosition.x, 3);
            // The third frame passes endPos -25, so the map snaps back to zero and calls
            // endCallBack once; not looping, it stays there for the remaining frames.
            Tick(3);
            Assert.Equal(Vector3.zero, m.transform.localPosition);
            Assert.Equal(1, ends);
            m.moveXOrMoveY = false;
            m.vec = new Vector3(0f, -1f);
            m.endPos = new Vector3(0f, -25f);
            // It now moves down along vec with looping on: -10, -20, then past -25 back to zero
            // with a second callback, and -10 again on the fourth frame.
            m.loop = m.isPlaying = true;
            Tick(4);
            Assert.Equal(2, ends);
            Assert.Equal(-10f, m.transform.localPosition.y, 3);
        }
    }

    [Fact]
    public void ClickEffectHidesEachPartWhenItsAnimationEnds()
    {
        using (new TestGame())
        {
            GameObject root = Go("effect");
            root.SetActive(false);
            ClickEffects e = root.AddComponent<ClickEffects>();
            CommonAnimation[] anims = new[] { 0.1f, 0.2f }.Select(time =>
            {
                CommonAnimation a = Go("ring", root.transform).AddComponent<CommonAnimation>();
                a.time = time;
                a.sizeList.AddRange(new[] { Vector2.zero, new Vector2(100f, 100f) });
                return a;
            }).ToArray();
            e.anim = anims[0];
            e.anim1 = anims[1];
            anims[0].gameObject.SetActive(false);
            // Play shows the root and the hidden first part at once; isPlaying reads false right
            // after Play.
            e.Play();
            Assert.True(root.activeSelf && anims[0].gameObject.activeSelf && !e.isPlaying);
            // Four frames, about 0.13 seconds, pass the first part's 0.1-second time, so it hides
            // and its size returns to the first entry of sizeList.
            Tick(4);
            Assert.False(anims[0].gameObject.activeSelf);
            Assert.Equal(Vector2.zero, anims[0].GetComponent<RectTransform>().sizeDelta);
            // Four more frames pass the second part's 0.2 seconds: the root hides, the second
            // part's size is zero again and isPlaying turns true.
            Tick(4);
            Assert.True(e.isPlaying);
            Assert.False(root.activeSelf);
            Assert.Equal(Vector2.zero, anims[1].GetComponent<RectTransform>().sizeDelta);
        }
    }

    [Fact]
    public void PolygonHitsOnlyInsideAndMaskOnlyOutside()
    {
        using (new TestGame())
        {
            Camera cam = Go("cam").AddComponent<Camera>();
            UIPolygon poly = Go("poly", null, 100f, 0f).AddComponent<UIPolygon>();
            poly.GetComponent<PolygonCollider2D>().points = new[] { Vector2.zero, new Vector2(100f, 0f), new Vector2(0f, 100f) };
            // A screen point maps to world by subtracting the centre (960, 540), then to local
            // space by subtracting the polygon's x of 100. So (1070, 550) is local (10, 10),
            // inside the triangle; (1150, 630) is (90, 90), beyond its long side; and (1050, 550)
            // is (-10, 10), left of it.
            Assert.True(poly.IsRaycastLocationValid(new Vector2(1070f, 550f), cam));
            Assert.False(poly.IsRaycastLocationValid(new Vector2(1150f, 630f), cam));
            Assert.False(poly.IsRaycastLocationValid(new Vector2(1050f, 550f), cam));
            M_Mask mask = Go("hole").AddComponent<M_Mask>();
            mask.rectTransform.sizeDelta = new Vector2(200f, 100f);
            // The 200 by 100 mask at the origin blocks rays inside its rectangle, such as world
            // (90, 40), and lets through those outside, such as (110, 0); disabled, it lets every
            // ray through.
            Assert.False(mask.IsRaycastLocationValid(new Vector2(1050f, 580f), cam));
            Assert.True(mask.IsRaycastLocationValid(new Vector2(1070f, 540f), cam));
            mask.enabled = false;
            Assert.True(mask.IsRaycastLocationValid(new Vector2(1050f, 580f), cam));
        }
    }

    [Fact]
    public void MaskImageStencilCountsTheMasksAbove()
    {
        using (new TestGame())
        {
            GameObject root = Go("root");
            root.AddComponent<Canvas>();
            Transform parent = root.transform;
            List<Mask> masks = new List<Mask>();
            for (int i = 0; i < 2; i++)
            {
                parent = Go("mask" + i, parent).transform;
                parent.gameObject.AddComponent<Image>();
                masks.Add(parent.gameObject.AddComponent<Mask>());
            }
            M_MaskImage img = Go("img", parent).AddComponent<M_MaskImage>();
            Material baseMat = new Material();
            Material m = img.GetModifiedMaterial(baseMat);
            // Two enabled masks above give a stencil value of 3, with both low bits set, read with
            // mask 3 and never written; the NotEqual compare draws where the stencil differs from
            // that value.
            Assert.Equal((3, 3, 0, StencilOp.Keep, CompareFunction.NotEqual, ColorWriteMask.All),
                (m.stencilID, m.readMask, m.writeMask, m.operation, m.compareFunction, m.colorWriteMask));
            masks[1].enabled = false;
            // With the inner mask disabled only one mask counts, giving 1; under the root with no
            // mask above, the base material comes back unchanged.
            Assert.Equal(1, img.GetModifiedMaterial(baseMat).stencilID);
            img.transform.SetParent(root.transform);
            Assert.Same(baseMat, img.GetModifiedMaterial(baseMat));
        }
    }

    [Fact]
    public void HideScriptHidesItsObjectOnStart()
    {
        using (new TestGame())
        {
            GameObject go = Go("hidden");
            go.AddComponent<HideGameObjectScript>();
            Assert.True(go.activeSelf);
            // The object stays active when the component is added and hides only on the first
            // frame.
            Tick();
            Assert.False(go.activeSelf);
        }
    }

    [Fact]
    public void ShowPlayAudioPlaysOnEveryEnable()
    {
        using (new TestGame())
        {
            GameObject go = Go("show");
            go.SetActive(false);
            ShowPlayAudio show = go.AddComponent<ShowPlayAudio>();
            show.soundType = AudioSoundType.mama_xiexie;
            show.isLoop = true;
            go.SetActive(true);
            // The sound plays looped on its temporary source as soon as the object is enabled;
            // after a stop and a disable, enabling again starts it once more.
            AudioSource src = Temp("mama_xiexie");
            Assert.True(src.isPlaying && src.loop);
            Assert.Equal("mama_xiexie", src.clip.name);
            AudioManager.Instance.StopSound(AudioSoundType.mama_xiexie);
            go.SetActive(false);
            Assert.False(src.isPlaying);
            go.SetActive(true);
            Assert.True(src.isPlaying);
        }
    }

    [Fact]
    public void AudioManagerPlaysTempSoundsAndMusicAndSavesMuteAndVolumes()
    {
        using (TestGame game = new TestGame())
        {
            AudioManager a = AudioManager.Instance;
            AudioSource temp = a.PlayTempSound(AudioSoundType.ds_failure);
            // A second play of the same sound reuses its temporary source and takes the new volume
            // of 0.2.
            Assert.Same(temp, a.PlayTempSound(AudioSoundType.ds_failure, 0.2f));
            Assert.Equal((0.2f, "ds_failure"), (temp.volume, temp.lastPlayed.name));
            a.ClearAllTempAudio();
            // The temporary sources are gone one frame after ClearAllTempAudio, not at once.
            Tick();
            Assert.Null(a.transform.Find("AudioParent/ds_failure"));
            a.PlayMusic(AudioSoundType.mama_baga);
            // Music loops on MusicSource at volume 0.6, and pause and resume toggle it.
            Assert.Equal((true, true, "mama_baga", 0.6f), (a.MusicSource.isPlaying, a.MusicSource.loop, a.MusicSource.clip.name, a.MusicSource.volume));
            a.PauseMusic();
            Assert.False(a.MusicSource.isPlaying);
            a.ResumeMusic();
            Assert.True(a.MusicSource.isPlaying);
            a.SoundValue = 0.5f;
            a.MuteAllSound(true);
            // Sound volume and mute are saved. After a restart the manager is a new instance with
            // music muted, a sound volume of 0.5 and a MusicValue of 0.3, and new temporary sounds
            // start muted.
            game.Restart();
            a = AudioManager.Instance;
            Assert.True(a.MusicMute);
            Assert.Equal(0.5f, a.SoundValue, 3);
            Assert.Equal(0.3f, a.MusicValue, 3);
            Assert.True(a.PlayTempSound(AudioSoundType.ds_success).mute);
        }
    }

    [Fact]
    public void TimersReportRatioPauseEndLoopAndCancel()
    {
        using (new TestGame())
        {
            List<string> got = new List<string>();
            MyTime t = new MyTime(1f);
            MyTime loop = new MyTime(0.5f, true);
            t.OnStart = () => got.Add("start");
            t.OnPause = () => got.Add("pause");
            t.OnContinue = () => got.Add("continue");
            t.OnEnd = () => got.Add("end");
            loop.OnCancel = () => got.Add("cancel");
            loop.OnEnd = () => got.Add("loop end");
            int updates = 0, loops = 0;
            t.OnUpdate = () => updates++;
            loop.OnLoop = () =>
            {
                loops++;
                loop.Reset();
            };
            t.Start();
            loop.Start();
            // Fifteen frames are half of the one-second timer; the half-second looping timer
            // reaches its loop at the same frame and restarts through Reset.
            Tick(15);
            Assert.Equal(0.5f, t.Ratio, 3);
            t.Pause();
            // While paused the ratio holds at 0.5; the looping timer keeps running, but its next
            // loop falls at frame 30.
            Tick(9);
            Assert.Equal(0.5f, t.Ratio, 3);
            Assert.Equal(1, loops);
            t.Continue();
            // Fourteen more running frames bring the timer to 29 of 30, so it is still started;
            // the loop has made its second turn at frame 30.
            Tick(14);
            Assert.Equal((true, 2), (t.IsStart, loops));
            // Cancel reports only cancel, and the looping timer's OnEnd never runs because each
            // loop resets it. The one-second timer ends on its next frame, with its ratio back to
            // zero and one finish counted.
            loop.Cancel();
            Tick(20);
            Assert.Equal(new[] { "start", "pause", "continue", "cancel", "end" }, got);
            Assert.Equal((false, 1, 0f, 2), (t.IsStart, t.FinishCount, t.Ratio, loops));
            // 38 or 39 updates means OnUpdate ran on every frame from start to end, the nine
            // paused frames included.
            Assert.InRange(updates, 38, 39);
            // Starting a running timer restarts it at the same speed.
            t.Start();
            Tick(6);
            // Six frames in, Start begins again from zero, so fifteen more frames give 0.5 rather
            // than 0.7.
            t.Start();
            Tick(15);
            Assert.Equal(0.5f, t.Ratio, 3);
        }
    }
}

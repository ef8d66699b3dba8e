/*
 * A frame-driven countdown timer. Start stamps the window from Time.time and registers the timer
 * with MyTimeManager, whose Update then advances CurTime by Time.deltaTime each frame. While
 * paused, EndTime moves forward by the same step, so the remaining time and Ratio hold still. When
 * CurTime passes EndTime, a non-looping timer ends and unregisters itself. A looping timer only
 * raises OnLoop; rewinding its window is left to Reset.
 */
using System;
using UnityEngine;

//Ratio 从 0 到 1 可以指定多个回调事件
public class MyTime  {
    public float StartTime { get; private set; }
    public float Duration { get; private set; }
    public float EndTime { get; private set; }  
    public float CurTime { get; private set; }
    public int StartCount { get; private set; }
    public int FinishCount { get; private set; }
    public bool IsStart { get; private set; }
    public bool IsPause { get;  private set; }
    public bool IsLoop { get; private set; }

    public Action OnStart { get; set; }
    public Action OnUpdate { get; set; }
    public Action OnEnd { get; set; }
    public Action OnLoop { get; set; }
    public Action OnPause { get; set; }
    public Action OnContinue { get; set; }
    public Action OnCancel { get; set; }


    public float Ratio {
        get {
            if (IsStart == false) {
                return 0;
            }
            // Fraction of the window used. With Duration 2 and CurTime 0.5 past the start: 1 -
            // 1.5/2 = 0.25.
            return 1 - (EndTime - CurTime) / Duration;
        }

    }

    public MyTime(float duration, bool loop = false) {
        this.Duration = duration;

        this.IsLoop = loop;
    }

    public void Start() {
        IsStart = true;
        StartTime = Time.time;
        CurTime = StartTime;
        EndTime = StartTime + Duration;

        // The manager holds a timer once, so starting a running timer only restarts it.
        MyTimeManager.AddTimer(this);

        // Counts every Start call, including restarts of a timer that is already running.
        StartCount++;

        if (null != OnStart) {   //放在被注册了
            OnStart();
        }
    }

    public  void Update() {
        if (IsStart == false) {
            return;
        }
        CurTime += Time.deltaTime;

        if(IsPause) {
            EndTime += Time.deltaTime;
        }
        

        // The comparison is strict, so a frame where CurTime equals EndTime still gets OnUpdate.
        if (CurTime > EndTime) {
            if (IsLoop) {
                Loop();
            } else {
                End();
            }
        } else {
            if (null != OnUpdate) {
                OnUpdate();
            }
        }
    }

    private  void End() {
        IsStart = false;
        FinishCount++;
        // Removed before OnEnd, so a Start from OnEnd registers it again.
        MyTimeManager.RemoveTimer(this);

        if (null != OnEnd) {
            OnEnd();
        }
    }

    private  void Loop() {
        if(null != OnLoop) {
            OnLoop();
        }
    }

    /// <summary>
    /// Does not unregister the timer. The manager keeps calling Update, which returns early until
    /// Start or Reset sets IsStart again.
    /// </summary>
    public void Cancel() {
        IsStart = false;
        if (null != OnCancel) {
            OnCancel();
        }
    }

    //重置起始时间 （用于循环）
    public void Reset() {
        // Unlike Start, Reset does not register with the manager, count a start or raise OnStart,
        // and it also clears a pause.
        IsStart = true;
        IsPause = false;
        StartTime = Time.time;
        CurTime = StartTime;
        EndTime = StartTime + Duration;
    }

    public void Pause() {
        IsPause = true;
        
        if(null != OnPause) {
            OnPause();
        }   
    }

    public void Continue() {
        IsPause = false;

        if (null != OnContinue) {
            OnContinue();
        }
    }
}

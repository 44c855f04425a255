/*
 * Runs a queue of Unity Animation clips kept as three parallel lists (component, clip name, start
 * delay) that share one index. A queue is loaded either by the overload that derives back-to-back
 * delays from clip lengths or by one that takes delays the caller built, and addPlayAnimQueue
 * appends more. The owner must call update every frame: it counts each delay down, plays the clip
 * when the delay runs out, drops clips that have finished, and fires the end callback once the
 * queue is empty.
 */
using UnityEngine;
using System.Collections.Generic;

public class AnimationHelper {

    public delegate void OnAimationStart(AnimationState anim);
    public delegate void OnAnimationAllEnd();

    OnAnimationAllEnd onAnimAllEnd;
    OnAimationStart onAnimStart;
    List<Animation> animQueue = new List<Animation>();
    List<string> animNameQueue = new List<string>();
    /// <summary>
    /// Seconds left before each clip starts, or -1 once update has started it.
    /// </summary>
    List<float> timeDelayList = new List<float>();

    bool isAnim;

    public AnimationHelper(){
    }
    public AnimationHelper(OnAimationStart _onAnimStart, OnAnimationAllEnd _onAnimAllEnd) {
        onAnimStart = _onAnimStart;
        onAnimAllEnd = _onAnimAllEnd;
    }

    /// <summary>
    /// Chains the clips back to back: with lengths 1.0, 0.5 and 2.0 the delays are 0, 1.0 and 1.5,
    /// and the return value is 3.5, the total run time. The lists must hold at least one entry,
    /// since the last clip's length is read.
    /// </summary>
    public float playAnimQueue(List<Animation> _animQueue, List<string> _animNameQueue) {
        animQueue = _animQueue;
        animNameQueue = _animNameQueue;
        isAnim = true;

        timeDelayList.Clear();
        float sumDelay = 0;
        timeDelayList.Add(0);
        for (int i = 1; i < animQueue.Count; i++) {
            sumDelay += animQueue[i - 1][animNameQueue[i-1]].length;
            timeDelayList.Add(sumDelay);
            if(GameController.isLog)
                Debug.Log("delay:"+sumDelay);
        }
        int lastIndex = animQueue.Count-1;
        sumDelay += animQueue[lastIndex][animNameQueue[lastIndex]].length;

        return sumDelay;
    }
    /// <summary>
    /// Stores the caller's lists themselves, so update and clear later remove entries from those
    /// same lists.
    /// </summary>
    public void playAnimQueue(List<Animation> _animQueue, List<string> _animNameQueue, List<float> _timeDelayList) {
        animQueue = _animQueue;
        animNameQueue = _animNameQueue;
        timeDelayList = _timeDelayList;
        isAnim = true;
    }
    public void addPlayAnimQueue(
        List<Animation> addAnimQueue,
        List<string> addAnimNameQueue,
        List<float> addTimeDelayList
        ) {
        // The three added lists are read by the same index, so the name and delay lists must be at
        // least as long as addAnimQueue; isAnim is left as it is.
        for (int i = 0; i < addAnimQueue.Count; i++) {
            animQueue.Add(addAnimQueue[i]);
            animNameQueue.Add(addAnimNameQueue[i]);
            timeDelayList.Add(addTimeDelayList[i]);
        }
    }

    public void update(float deltaTime) {
        if (isAnim) {
            // Walks backward so RemoveAt does not shift entries still to be visited; an entry
            // whose delay is already negative counts as started and is removed as soon as its clip
            // is not playing.
            for (int i = animQueue.Count - 1; i >= 0; i--) {
                if (timeDelayList[i] < 0) {
                    if (!animQueue[i].IsPlaying(animNameQueue[i])) {
                        animQueue.RemoveAt(i);
                        animNameQueue.RemoveAt(i);
                        timeDelayList.RemoveAt(i);
                        if (animQueue.Count == 0) {
                            isAnim = false;
                            if (onAnimAllEnd != null)
                                onAnimAllEnd();
                        }
                    }
                } else {
                    timeDelayList[i] -= deltaTime;
                    if (timeDelayList[i] < 0) {
                        timeDelayList[i] = -1;
                        animQueue[i].Play(animNameQueue[i]);

                        //要把timeDelayList[i]置为-1之后才检测，以免重复执行动画
                        if (onAnimStart != null)
                            onAnimStart(animQueue[i][animNameQueue[i]]);
                    }
                }
            }
        }
    }

    public void clear() {
        animQueue.Clear();
        animNameQueue.Clear();
        timeDelayList.Clear();
        isAnim = false;
    }

}

/*
 * Types a string into the UILabel one visible character at a time on real time, skipping markup
 * tags, and calls the handler once the last character appears.
 */
using System;
using UnityEngine;

/// <summary>
/// 可动态写入Label，默认激活时启动，完成后调用指定回调方法通知下一步，可随时中间停止，并能立即显示全部
/// </summary>
#pragma warning disable 219
public class RaceUI_LabelWriter : AbstractWidget {

    /// <summary>
    /// Seconds per character: after 0.1 s, three characters are visible.
    /// </summary>
    private float charSpeed = 0.03F;
    
    private UILabel label;
    private string strContent;
    private int contentLength;
    private int[] subIndexs;
    private float lastTime;
    private float passTime;
    private int currentCount;
    private UIEventListener.VoidDelegate notify;

    private bool suspended;

    public bool Finished {
        get { return currentCount == contentLength; }
    }
    
    // Use this for initialization
    public override void Start () {
        base.Start();
        label = gameObject.GetComponent<UILabel>();
    }

    public void Setup(String content, UIEventListener.VoidDelegate handler) {
        strContent = content;
        contentLength = strContent.Length;
        subIndexs = new int[contentLength];
        int j = 0;
        for (int i = 0; i < contentLength; ) {
            // subIndexs[j] holds the end index of the j-th visible character. A '[' skips 3
            // characters when followed by '-' and 8 otherwise. For "[ff0000]Hi[-]" it holds 9 and
            // 10, and contentLength becomes 2.
            i = strContent[i] == '[' ? i + (strContent[i + 1] == '-' ? 3 : 8) : (subIndexs[j++] = i + 1);
        }
        contentLength = j;
        
        gameObject.SetActive(true);
        
        notify = handler;
        // A lastTime of -1 makes the first Update only record the time, so typing starts on the
        // frame after that.
        lastTime = -1;
        currentCount = 0;
        passTime = 0;
        if (label != null) {
            label.text = string.Empty;
        }
    }

    void Update() {
        if(strContent != null && !suspended) {
            float now = Time.realtimeSinceStartup;
            if(lastTime > 0 && currentCount < contentLength) {
                passTime += now - lastTime;
                int c = (int) (passTime / charSpeed);
                if(c > currentCount) {
                    currentCount = c <= contentLength ? c : contentLength;
                    label.text = strContent.Substring(0, subIndexs[currentCount - 1]);
                    if(currentCount == contentLength) {
                        notify(cachedGameObject);
                    }
                } 
            }
            else if(contentLength == 0 && notify != null) {
                notify(cachedGameObject);
                notify = null;
            }
            lastTime = now;
        }
    }

    public void ShowAll() {
        // The next Update adds almost the whole time since startup to passTime, usually enough to
        // reveal every character at once.
        lastTime = 1;
    }

    public void Suspend() {
        suspended = true;
    }

    public void Continue() {
        suspended = false;
        // Restarting from the current time keeps the time spent suspended out of passTime.
        lastTime = Time.realtimeSinceStartup;
    }

}

/*
 * Cycles a UISprite through spriteNames, advancing one name each time more than updateTime seconds
 * of scaled time pass, and wrapping to the first name after the last.
 */
using UnityEngine;

public class Flash : MonoBehaviour
{
    public string[] spriteNames;
    public float updateTime;
    private UISprite target;
    private int currentIndex = 0;
    private float interval = 0;

    // Use this for initialization
    void Start()
    {
        target = gameObject.GetComponent<UISprite>();
    }

    // Update is called once per frame
    void Update()
    {
        interval += Time.deltaTime;
        if (interval > updateTime)
        {
            interval = 0;
            if (++currentIndex >= spriteNames.Length)
            {
                currentIndex = 0;
            }
            target.spriteName = spriteNames[currentIndex];
        }
    }
}

/*
 * Swings the object's z rotation back and forth between maxAng and minAng on each physics step,
 * starting at maxAng. Speed grows by accele per second up to the midpoint of the arc and shrinks
 * after it. The direction flips when an end is reached or speed falls to zero. Nothing happens
 * when minAng equals maxAng or accele is zero.
 */
using UnityEngine;

public class ArchiveAnimation : MonoBehaviour
{
    public float minAng;
    public float maxAng;
    private float currentAng = 0;
    private float speed = 0;
    public float accele;
    private bool reverse = false;
    private bool isStart = false;

    public ArchiveAnimation()
    {
    }

    public void FixedUpdate()
    {
        if (this.minAng != this.maxAng && this.accele != 0)
        {
            // The first active step snaps the angle to maxAng; isStart then stays true.
            if (!isStart)
            {
                currentAng = maxAng;
                this.isStart = !this.isStart;
            }
            //顺时针旋转
            if (!this.reverse)
            {
                //刷新角度
                this.currentAng -= this.speed * Time.deltaTime;
                //过半后减速
                if (this.currentAng <= (this.maxAng + this.minAng) / 2.0f)
                {
                    // Past the midpoint speed drops; with minAng -30 and maxAng 30, speed rises
                    // until the angle reaches 0 and then falls.
                    this.speed -= this.accele * Time.deltaTime;
                    //减速到停止
                    if (this.currentAng <= this.minAng ||
                        this.speed <= 0)
                    {
                        this.currentAng = this.minAng;
                        this.speed = 0;
                        this.reverse = !this.reverse;
                    }
                }
                else
                {
                    this.speed += this.accele * Time.deltaTime;
                }
            }
            else
            {   //逆时针旋转
                //刷新角度
                this.currentAng += this.speed * Time.deltaTime;
                //过半后减速
                if (this.currentAng <= (this.maxAng + this.minAng) / 2.0f)
                {
                    // On the way back up, speed rises while the angle is still below the midpoint
                    // and falls after it.
                    this.speed += this.accele * Time.deltaTime;
                }
                else
                {
                    this.speed -= this.accele * Time.deltaTime;
                    //减速到停止
                    if (this.currentAng >= this.maxAng ||
                        this.speed <= 0)
                    {
                        this.currentAng = this.maxAng;
                        this.speed = 0;
                        this.reverse = !this.reverse;
                    }
                }
            }
            //定位转弯的角度
            transform.localEulerAngles = new Vector3(0, 0, this.currentAng);
        }
    }
}

/*
 * Scrolls the object along x each frame, wraps x within WIDTH, bobs y on a cosine of x around its
 * starting height, and can pulse its y scale.
 */
using UnityEngine;

public class Clouds : MonoBehaviour
{
    public float mValueY;
    public float WIDTH = 12.8f;

    public float mSpeed = -1f;

    public float mScaleToSpeed = 0.1f;
    public float mScaleTo = 1f;
    public float mScaleFrom = 1f;
    public float mCoefficientY = 1f;

    Transform mTransform;
    float mPositionY;

    void Start()
    {
        mTransform = transform;
        mPositionY = mTransform.localPosition.y;
    }

    void Update()
    {
        Vector3 aPosition = mTransform.localPosition;

        aPosition.x += mSpeed * Time.deltaTime;

        // C# % keeps the sign, so with a negative mSpeed x runs from 0 toward -WIDTH and then
        // jumps back, e.g. -12.9 becomes -0.1.
        aPosition.x %= WIDTH;
        aPosition.y = mPositionY + mValueY * Mathf.Cos(aPosition.x*mCoefficientY);

        mTransform.localPosition = aPosition;

        if (mScaleTo > mScaleFrom)
        {
            Vector3 aScale = mTransform.localScale;
            aScale.y = mScaleFrom + (mScaleTo - mScaleFrom) * Mathf.PingPong(Time.time * mScaleToSpeed, 1);
            mTransform.localScale = aScale;
        }
    }
}

/*
 * Show must come before Close, because Close hides the object and then calls the stored callback
 * unchecked.
 */
using System;
using UnityEngine;

public class Dialog : MonoBehaviour
{
    Action mOnClose;

    public void Show(Action aOnClose)
    {
        mOnClose = aOnClose;
        gameObject.SetActive(true);
    }

    public void Close()
    {
        gameObject.SetActive(false);
        mOnClose();
    }
}

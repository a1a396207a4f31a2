/*
 * Two seconds after Start, shakes this object's position with DOTween for two seconds on x and z
 * only, with vibrato 10, randomness 90, snapping and fade-out.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class TestShake : MonoBehaviour
{
    private void Start()
    {
        StartCoroutine(Shake());
    }

    // Update is called once per frame
    void Update()
    {

    }

    IEnumerator Shake()
    {
        yield return new WaitForSeconds(2);
        float shakeTime = 2f;//抖动时间
        Vector3 shakeRange = new Vector3(1, 0, 1);//抖动范围
        transform.DOShakePosition(shakeTime, shakeRange, 10, 90, true, true);
    }
}

/*
 * A character figure on a 2D map. DoFind walks it through the given local positions in order,
 * at an even speed, so that the whole route takes time seconds.
 */
using System.Collections;
using UnityEngine;

public class UICharacter : MonoBehaviour
{
    public void DoFind(Vector3[] points, float time)
    {
        StopAllCoroutines();
        if (points == null || points.Length == 0)
        {
            return;
        }
        StartCoroutine(Walk(points, time));
    }

    private IEnumerator Walk(Vector3[] points, float time)
    {
        float length = 0f;
        for (int i = 1; i < points.Length; i++)
        {
            length += Vector3.Distance(points[i - 1], points[i]);
        }
        transform.localPosition = points[0];
        if (length <= 0f || time <= 0f)
        {
            transform.localPosition = points[points.Length - 1];
            yield break;
        }
        float speed = length / time;
        for (int i = 1; i < points.Length; i++)
        {
            Vector3 from = points[i - 1];
            Vector3 to = points[i];
            float leg = Vector3.Distance(from, to);
            float t = 0f;
            while (t < leg)
            {
                t += speed * Time.deltaTime;
                transform.localPosition = Vector3.Lerp(from, to, leg > 0f ? Mathf.Min(t / leg, 1f) : 1f);
                yield return null;
            }
            transform.localPosition = to;
        }
    }
}

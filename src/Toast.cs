/*
 * Hands a message and a duration flag (0 short, 1 long) to a new admob.admob Java object.
 */
using UnityEngine;

public class Toast
{
    public static int LENGTH_SHORT = 0;
    public static int LENGTH_LONG = 1;

    public static void showText(string message, int duration)
    {
        new AndroidJavaObject("admob.admob", message, duration);
    }
}

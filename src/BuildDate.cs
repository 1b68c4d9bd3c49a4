/*
 * Writes the build time into the required Text by turning the executing assembly's version into a
 * date.
 */
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Text))]
public class BuildDate : MonoBehaviour
{
    [Tooltip("Date/time format.")]
    public string format = "g";

    /// <summary>
    /// Set in Awake, so the last BuildDate to wake is the one other code reaches.
    /// </summary>
    public static BuildDate instance { get; private set; }

    void Awake()
    {
        instance = this;
    }

    public void OnShow()
    {
        GetComponent<Text>().text = ToString(format);
    }

    public static System.Version Version()
    {
        return Assembly.GetExecutingAssembly().GetName().Version;
    }

    public static System.DateTime Date()
    {
        var version = Version();

        //1. 参考年份: 2000
        //2. 编译日期: 增加Build天的时间 
        //3. 编译时间: 增加Revision*2秒的时间
        System.DateTime date = new System.DateTime(2000, 1, 1, 0, 0, 0).Add(new System.TimeSpan(version.Build, 0, 0, version.Revision * 2));
        return date;
    }

    public static string ToString(string format = null)
    {
        return Date().ToString(format);
    }
}

/*
 * Static helpers for a Unity NGUI client, grouped by task. Text helpers filter banned words
 * against the DBStore table, check input with regexes, and split, unescape or convert strings.
 * Time formatters turn second counts into clock or unit strings. Lookup helpers read flat and
 * nested string dictionaries, returning sentinel values instead of throwing. Scene-graph helpers
 * find, copy, destroy and position GameObjects. SetPUIWrapContent configures a PUIWrapContent and,
 * when pages hold several items, installs InitItemDataMain as the row callback; that callback then
 * calls the wrap's InitItemData once per item, so the two must stay in step. GetRandomList picks
 * weighted random entries.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Runtime.Serialization;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;

using SanGuo.DB;

public static class PublicFunction
{
    /// <summary>
    /// The cast unboxes or casts the copier's object result, so it throws InvalidCastException if
    /// the copy is not a T.
    /// </summary>
    public static T Clone<T>(T RealObject)
    {
        //deep copy of the whole object graph
        return (T)ObjectCopier.Copy(RealObject);
    }

    /// <summary>
    /// 去掉屏蔽字。
    /// </summary>
    /// <param name="input"></param>
    public static void RemoveShieldWord(ref string input)
    {
        // Every banned word becomes exactly "***" whatever its length, in the dictionary's
        // enumeration order. A later word can therefore only match the text left after earlier
        // replacements. The caller's string is replaced through the ref parameter.
        Dictionary<int, ShieldWord> shieldWordDic = DBStore.instance.ShieldWordDic();
        foreach(var sd in shieldWordDic.Values)
        {
            input = input.Replace(sd.Words, "***");
        }
    }

    /// <summary>
    /// 是否为屏蔽字。
    /// </summary>
    /// <param name="input"></param>
    /// <returns></returns>
    public static bool IsShieldWord(string input)
    {
        // This is a plain substring test, so a banned word anywhere inside a longer input makes
        // the whole input count. The first hit returns at once.
        Dictionary<int, ShieldWord> shieldWordDic = DBStore.instance.ShieldWordDic();
        foreach (var sd in shieldWordDic.Values)
        {
            if (input.Contains(sd.Words))
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// 是否为邮箱。
    /// </summary>
    /// <param name="input"></param>
    /// <returns></returns>
    public static bool IsEmail(string input)
    {
        // Accepts a local part of word characters, hyphens and dots, then either a bracketed
        // dotted-number host or dot-ended domain labels. It ends with a 2 to 4 letter suffix or 1
        // to 3 digits and an optional closing bracket.
        string pattern = @"^([\w-\.]+)@((\[[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([\w-]+\.)+))([a-zA-Z]{2,4}|[0-9]{1,3})(\]?)$";
        Regex regex = new Regex(pattern);
        return regex.IsMatch(input);
    }

    /// <summary>
    /// 是否为数字与英文。
    /// </summary>
    /// <param name="input"></param>
    /// <returns></returns>
    public static bool IsNumAndEnCh(string input)
    {
        // Only ASCII letters and digits, at least one of them; an empty string fails.
        string pattern = @"^[A-Za-z0-9]+$";
        Regex regex = new Regex(pattern);
        return regex.IsMatch(input);
    }
    /// <summary>
    /// 数字与英文与中文。
    /// </summary>
    public static bool IsNumAndEnChAndChineseCh(string input)
    {
        // Adds the common CJK ideograph block, U+4E00 to U+9FA5, to ASCII letters and digits.
        // Full-width punctuation and spaces are not included.
        string pattern = @"^[A-Za-z0-9一-龥]+$";
        Regex regex = new Regex(pattern);
        return regex.IsMatch(input);
    }

    /// <summary>
    /// Invalid Base64 makes Convert.FromBase64String throw FormatException. The bytes are decoded
    /// with the platform default encoding, so the text depends on the runtime platform.
    /// </summary>
    public static string DecodeBase64String(string str)
    {
		byte[] outputb = Convert.FromBase64String(str);
        return Encoding.Default.GetString(outputb);
    }

    /// <summary>
    /// Empty parts are kept: "a,,b" split on ',' gives three entries, the middle one empty. A null
    /// or empty input gives an empty list.
    /// </summary>
    public static List<string> GetListStringBySplitString(string splitStr, char c)
    {
        List<string> strList = new List<string>();
        if (!string.IsNullOrEmpty(splitStr))
        {
            string[] strArr = splitStr.Split(c);
            for (int i = 0; i < strArr.Length; i++)
            {
                strList.Add(strArr[i]);
            }
        }
        return strList;
    }
    /// <summary>
    /// Pieces that int.TryParse rejects are logged and dropped, so "1,x,,3" gives [1, 3]. A null or
    /// empty input is logged and yields an empty list, never null.
    /// </summary>
    public static List<int> GetListIntBySplitString(string splitStr, char c)
    {
        List<int> strList = new List<int>();
        if (!string.IsNullOrEmpty(splitStr))
        {
            string[] strArr = splitStr.Split(c);
            for (int i = 0; i < strArr.Length; i++)
            {
                int value = 0;
                bool isInt = int.TryParse(strArr[i], out value);
                if (isInt)
                {
                    strList.Add(value);
                }
                else
                {
                    Debug.LogWarning(string.Format("string is not int format={0}/splitStr={1}/c={2}", strArr[i], splitStr, c));
                }
            }
        }
        else
        {
            Debug.LogWarning(string.Format("Null/splitStr={0}/c={1}", splitStr, c));
        }
        return strList;
    }

    /// <summary>
    /// 设置Texture图片。
    /// </summary>
    /// <param name="uiTex"></param>
    /// <param name="tex"></param>
    /// <param name="snap">true是否启用，启用了size将会被mainTexture的大小覆盖</param>
    /// <param name="size">图片大小</param>
    public static void SetTextureImageAndSize(UITexture uiTex, Texture tex, bool snap, Vector2 size)
    {
        // Nothing happens if either argument is null, so the widget keeps its old texture and
        // size.
        if (uiTex != null && tex != null)
        {
            uiTex.mainTexture = tex;
            PublicFunction.SetTextureSize(uiTex, snap, size);
        }
    }
    /// <summary>
    /// 设置Texture大小。
    /// </summary>
    /// <param name="uiTex"></param>
    /// <param name="snap">true是否启用，启用了size将会被mainTexture的大小覆盖</param>
    /// <param name="size">图片大小</param>
    public static void SetTextureSize(UITexture uiTex, bool snap, Vector2 size)
    {
        if (uiTex != null)
        {
            // With snap the texture's pixel size replaces the passed size. Without a texture, the
            // given size is used even when snap is set.
            if (snap && uiTex.mainTexture != null)
            {
                size = new Vector2(uiTex.mainTexture.width, uiTex.mainTexture.height);
            }
            // The float size is truncated toward zero, so 99.9 becomes 99.
            uiTex.width = (int)size.x;
            uiTex.height = (int)size.y;
        }
    }

    /// <summary>
    /// This overload always passes true for needWarming.
    /// </summary>
    public static T GetComponentByLocalPath<T>(this GameObject go, string localPath) where T : Component
    {
        return GetComponentByLocalPath<T>(go, localPath, true);
    }

    public static T GetComponentByLocalPath<T>(this GameObject go, string localPath, bool needWarming) where T:Component
    {
        GameObject findGo = null;
        // A null go switches to a scene-wide GameObject.Find on the path. Otherwise the path is
        // resolved relative to go's transform, so "A/B" means grandchild B under child A.
        if (go == null)
        {
            findGo = GameObject.Find(localPath);
        }
        else
        {
            // A childless go returns null at once, without calling transform.Find.
            if (go.transform.childCount > 0)
            {
                Transform localTrans = go.transform.Find(localPath);
                if (localTrans != null)
                {
                    findGo = localTrans.gameObject;
                }
            }
        }
        
        // A missing object gives null rather than an exception, and so does an object without a T.
        if (findGo == null)
        {
            return null;
        }
        return findGo.GetComponent<T>();
    }

    /// <summary>
    /// 获取go及子节点的所有组件.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="go"></param>
    /// <returns></returns>
    public static List<T> GetComponentsAll<T>(GameObject go) where T:Component
    {
        // The result lists go's own T first, then those of its descendants.
        List<T> list = new List<T>();
        if (go != null)
        {
            T mainComp = go.GetComponent<T>();
            if (mainComp != null)
            {
                list.Add(mainComp);
            }
            // This overload uses GetComponentsInChildren without includeInactive, so inactive
            // descendants are skipped.
            T[] comps = go.GetComponentsInChildren<T>();
            if (comps != null)
            {
                for(int i = 0, imax = comps.Length; i < imax; i++)
                {
                    T comp = comps[i];
                    // GetComponentsInChildren also returns go's own component, so this check stops
                    // mainComp from being listed twice. Only the first T on go is filtered out
                    // this way.
                    if (comp != mainComp)
                    {
                        list.Add(comp);
                    }
                }
            }
        }
        return list;
    }
    /// <summary>
    /// 获取go及子节点的所有组件.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="go"></param>
    /// <param name="includeInactive"></param>
    /// <returns></returns>
    public static List<T> GetComponentsAll<T>(GameObject go, bool includeInactive) where T : Component
    {
        // Same ordering and duplicate filtering as the overload above. Passing true for
        // includeInactive also collects components on inactive descendants.
        List<T> list = new List<T>();
        if (go != null)
        {
            T mainComp = go.GetComponent<T>();
            if (mainComp != null)
            {
                list.Add(mainComp);
            }
            T[] comps = go.GetComponentsInChildren<T>(includeInactive);
            if (comps != null)
            {
                for (int i = 0, imax = comps.Length; i < imax; i++)
                {
                    T comp = comps[i];
                    if (comp != mainComp)
                    {
                        list.Add(comp);
                    }
                }
            }
        }
        return list;
    }

    /// <summary>
    /// 判断点Pos是否在一个范围内。
    /// </summary>
    /// <param name="pos"></param>
    /// <param name="posLeftDown"></param>
    /// <param name="posRightUp"></param>
    /// <returns></returns>
    public static bool JudgePointIfInScall(Vector3 pos, Vector2 posLeftDown, Vector2 posRightUp)
    {
        try
        {
            // Both bounds are inclusive and z is ignored. With corners (0,0) and (10,5), the point
            // (10,5,99) is inside and (10.1,5,0) is not.
            if (pos.x >= posLeftDown.x &&
                pos.x <= posRightUp.x &&
                pos.y >= posLeftDown.y &&
                pos.y <= posRightUp.y)
            {
                return true;
            }
        }
        catch (Exception ex)
        {
            Debug.LogWarning(string.Format("Catch={0}", ex.Message));
        }
        return false;
    }

    /// <summary>
    /// 把时间转化为时分，秒直接移除
    /// 格式0时1分20秒-->1m
    /// 格式1小时2分3秒-->1h 2m
    /// </summary>
    /// <param name="second"></param>
    /// <returns></returns>
    public static string TransTimeSecondIntToStringRemoveSecond(int second)
    {
        StringBuilder timeStr = new StringBuilder();
        try
        {
            // The output starts with the NGUI bold tag "[b]". 3723 seconds gives "[b]1h 2m", and
            // the remaining 3 seconds are dropped.
            timeStr.Append("[b]");
            int hour = second/3600;
            int min = (second%3600)/60;
            int sec = (second%60);
            // Anything under one minute, zero included, is reported as "1m" rather than "0m". For
            // example 45 gives "[b]1m".
            if(hour<=0&&min<=0){
                min=1;
            }
            if (hour > 0)
            {
                timeStr.Append(hour.ToString());
                timeStr.Append("h");
                timeStr.Append(" ");//增加一个空格
            }
            timeStr.Append(min.ToString());
            timeStr.Append("m");
        }catch(Exception ex)
        {
            Debug.LogWarning(string.Format("Catch={0}", ex.Message));
        }
        return timeStr.ToString();
    }

    /// <summary>
    /// 把时间转化为读秒。时显示直接移除
    /// 格式
    /// 01:20
    /// 02:03
    /// </summary>
    /// <param name="second"></param>
    /// <returns></returns>
    public static string TransTimeSecondIntToStringRemoveHour(int second)
    {
        StringBuilder timeStr = new StringBuilder();
        try
        {
            // Whole hours are discarded, not folded into minutes. 3725 seconds gives min = 125/60
            // = 2 and sec = 5, so the output is "02:05".
            int hour = second / 3600;
            int min = (second % 3600) / 60;
            int sec = (second % 60);
            {
                if (min < 10)
                {
                    timeStr.Append("0");
                    timeStr.Append(min.ToString());
                }
                else
                {
                    timeStr.Append(min.ToString());
                }
                timeStr.Append(":");
            }
            if (sec < 10)
            {
                timeStr.Append("0");
                timeStr.Append(sec.ToString());
            }
            else
            {
                timeStr.Append(sec.ToString());
            }
        }
        catch (Exception ex)
        {
            Debug.LogWarning(string.Format("Catch={0}", ex.Message));
        }
        return timeStr.ToString();
    }
    /// <summary>
    /// Like TransTimeSecondIntToStringRemoveHour but the minutes are not zero-padded: 3725 gives
    /// "2:05", while seconds stay two digits.
    /// </summary>
    public static string TransTimeSecondIntToStringRemoveHourNozero(int second)
    {
        StringBuilder timeStr = new StringBuilder();
        try
        {
            int hour = second / 3600;
            int min = (second % 3600) / 60;
            int sec = (second % 60);

            timeStr.Append(min.ToString());
            timeStr.Append(":");

            if (sec < 10)
            {
                timeStr.Append("0");
                timeStr.Append(sec.ToString());
            }
            else
            {
                timeStr.Append(sec.ToString());
            }
        }
        catch (Exception ex)
        {
            Debug.LogWarning(string.Format("Catch={0}", ex.Message));
        }
        return timeStr.ToString();
    }


    /// <summary>
    /// Every non-zero unit is written with its Chinese suffix from days down. 90061 gives
    /// "1天1小时1分1秒" and 3600 gives "1小时0秒". A negative input leaves every unit negative, so the
    /// result is empty.
    /// </summary>
    public static string TransTimeSecondIntToStringToZheng1(int second)
    {
        StringBuilder timeStr = new StringBuilder();
        try
        {
            int day = second / 86400;
            int hour = (second % 86400) /3600;
            // The minute comes from second % 3600 rather than from the day remainder; since 86400
            // is a multiple of 3600, both give the same value.
            int min = (second % 3600) / 60;
            int sec = (second % 60);

            if (day > 0)
            {
                timeStr.Append(day.ToString());
                timeStr.Append("天");
            }

            if (hour > 0)
            {
                timeStr.Append(hour.ToString());
                timeStr.Append("小时");
            }

            if (min > 0)
            {
                timeStr.Append(min.ToString());
                timeStr.Append("分");
            }
            // Seconds are always written, even when zero, so the result is never empty for input
            // of zero or more.
            if (sec >= 0)
            {
                timeStr.Append(sec.ToString());
                timeStr.Append("秒");
            }



        }
        catch (Exception ex)
        {
            Debug.LogWarning(string.Format("Catch={0}", ex.Message));
        }
        return timeStr.ToString();
    }
    /// <summary>
    /// Only the largest non-zero unit is written: 90061 gives "1天", 125 gives "2分" and 0 gives
    /// "0秒". A negative input fails every branch and gives an empty string.
    /// </summary>
    public static string TransTimeSecondIntToStringToZheng(int second)
    {
        StringBuilder timeStr = new StringBuilder();
        try
        {
            int day = second / 86400;
            int hour = (second % 86400) / 3600;
            int min = (second % 3600) / 60;
            int sec = (second % 60);

            if (day > 0)
            {
                timeStr.Append(day.ToString());
                timeStr.Append("天");
            }
            else if (hour > 0)
            {
                timeStr.Append(hour.ToString());
                timeStr.Append("小时");
            }
            else if (min > 0)
            {
                timeStr.Append(min.ToString());
                timeStr.Append("分");
            }
            else if (sec >= 0)
            {
                timeStr.Append(sec.ToString());
                timeStr.Append("秒");
            }
        }
        catch (Exception ex)
        {
            Debug.LogWarning(string.Format("Catch={0}", ex.Message));
        }
        return timeStr.ToString();
    }
    /// <summary>
    /// 把时间转化为读秒。
    /// 格式
    /// 00:00:00
    /// 01:02:03
    /// </summary>
    /// <param name="second"></param>
    /// <returns></returns>
    public static string TransTimeSecondIntToString(int second)
    {
        StringBuilder timeStr = new StringBuilder();
        try
        {
            // Hours are not wrapped at 24, so 90061 gives "25:01:01". Each field is padded to at
            // least two digits.
            int hour = second / 3600;
            int min = (second % 3600) / 60;
            int sec = (second % 60);
            {
                if (hour < 10)
                {
                    timeStr.Append("0");
                    timeStr.Append(hour.ToString());
                }
                else
                {
                    timeStr.Append(hour.ToString());
                }
                timeStr.Append(":");
            }
            {
                if (min < 10)
                {
                    timeStr.Append("0");
                    timeStr.Append(min.ToString());
                }
                else
                {
                    timeStr.Append(min.ToString());
                }
                timeStr.Append(":");
            }
            if (sec < 10)
            {
                timeStr.Append("0");
                timeStr.Append(sec.ToString());
            }
            else
            {
                timeStr.Append(sec.ToString());
            }
        }
        catch (Exception ex)
        {
            Debug.LogWarning(string.Format("Catch={0}", ex.Message));
        }
        return timeStr.ToString();
    }
    /// <summary>
    /// Long overload of the hh:mm:ss formatter, for durations beyond int range. Its padding and
    /// unbounded hours match the int version.
    /// </summary>
    public static string TransTimeSecondIntToString(long second)
    {
        StringBuilder timeStr = new StringBuilder();
        try
        {
            long hour = second / 3600;
            long min = (second % 3600) / 60;
            long sec = (second % 60);
            {
                if (hour < 10)
                {
                    timeStr.Append("0");
                    timeStr.Append(hour.ToString());
                }
                else
                {
                    timeStr.Append(hour.ToString());
                }
                timeStr.Append(":");
            }
            {
                if (min < 10)
                {
                    timeStr.Append("0");
                    timeStr.Append(min.ToString());
                }
                else
                {
                    timeStr.Append(min.ToString());
                }
                timeStr.Append(":");
            }
            if (sec < 10)
            {
                timeStr.Append("0");
                timeStr.Append(sec.ToString());
            }
            else
            {
                timeStr.Append(sec.ToString());
            }
        }
        catch (Exception ex)
        {
            Debug.LogWarning(string.Format("Catch={0}", ex.Message));
        }
        return timeStr.ToString();
    }

    /// <summary>
    /// 转换后的时间为Day+需要忽略小时分钟秒
    /// </summary>
    /// <param name="second"></param>
    /// <returns></returns>
    public static string TransTimeSecondIntToStringWithDay(double second)
    {
        StringBuilder timeStr = new StringBuilder();
        try
        {
            // Each part is cast from the double by truncation. 90061.7 gives day 1, hour 1, min 1
            // and sec 1. The result is "[b]1" plus the localized "Lottery1000001" text, two
            // spaces, then "01:01:01".
            int day = (int)(second / 86400);
            int hour = (int)((second % 86400) / 3600);
            int min = (int)((second % 3600) / 60);
            int sec = (int)(second % 60);
            // The bold tag and the day text appear only when at least one full day remains;
            // otherwise the output is just hh:mm:ss.
            if (day > 0)
            {
                timeStr.Append("[b]");
                timeStr.Append(day.ToString());
                timeStr.Append(Game.GetLanguageByKey("Lottery1000001"));
                timeStr.Append("  ");
            }
            {
                if (hour < 10)
                {
                    timeStr.Append("0");
                    timeStr.Append(hour.ToString());
                }
                else
                {
                    timeStr.Append(hour.ToString());
                }
                timeStr.Append(":");
            }
            {
                if (min < 10)
                {
                    timeStr.Append("0");
                    timeStr.Append(min.ToString());
                }
                else
                {
                    timeStr.Append(min.ToString());
                }
                timeStr.Append(":");
            }
            {
                if (sec < 10)
                {
                    timeStr.Append("0");
                    timeStr.Append(sec.ToString());
                }
                else
                {
                    timeStr.Append(sec.ToString());
                }
            }
        }
        catch (Exception ex)
        {
            Debug.LogWarning(string.Format("Catch={0}", ex.Message));
        }
        return timeStr.ToString();
    }

    /// <summary>
    /// 将时间转换成秒数
    /// </summary>
    /// <param name="time"></param>
    /// <returns></returns>
    public static int ConvertTimeToSecond(string time)
    {
        // The input needs at least three ':'-separated parts, or indexing throws
        // IndexOutOfRangeException. A part TryParse rejects counts as 0. "01:02:03" gives 3600 +
        // 120 + 3 = 3723.
        string[] timeArr = time.Split(':');
        int hour = 0;
        int min = 0;
        int sec = 0;
        int.TryParse(timeArr[0], out hour);
        int.TryParse(timeArr[1], out min);
        int.TryParse(timeArr[2], out sec);

        hour = hour * 60 * 60;
        min = min * 60;
        sec = hour + min + sec;
        return sec;
    }

    /// <summary>
    /// 自动对齐Scall到目标大小。
    /// </summary>
    /// <param name="tran"></param>
    /// <param name="targertScall"></param>
    public static void AutoFixTransformScallToTarget(Transform tran, Vector3 targertScall)
    {
        try
        {
            Vector3 scall = tran.localScale;
            // This only shrinks: x and y are scaled together by one ratio and z is left alone.
            // Scale (2,4,1) with target (1,1) becomes (1,2,1) after the x step, then (0.5,1,1)
            // after the y step.
            if (scall.x>targertScall.x)
            {
                float scallAtioX = targertScall.x/scall.x;
                scall = new Vector3(scall.x*scallAtioX, scall.y*scallAtioX, scall.z);
            }
            if (scall.y > targertScall.y)
            {
                float scallAtioY = targertScall.y / scall.y;
                scall = new Vector3(scall.x * scallAtioY, scall.y * scallAtioY, scall.z);
            }
            tran.localScale = scall;
        }
        catch (Exception ex)
        {
            Debug.LogWarning(string.Format("Catch={0}", ex.Message));
        }
    }

    /// <summary>
    /// Only these three entities are translated; any other entity text stays as it is.
    /// </summary>
    public static string RemoveXmlValueSpecialCharacters(string xmlValue)
    {
        string result = xmlValue.Replace("&nbsp;", " ");
        result = result.Replace("&brvbar;", "|");
        result = result.Replace("&gt;", ">");
        return result;
    }

    /// <summary>
    /// Every "+" first becomes a space, then the regex puts "+" back inside date-time stamps.
    /// Pluses survive only in that position.
    /// </summary>
    public static string DealReplaceJsonSpace(string content)
    {
        string ss = content.Trim().Replace("+", " ");
        // Matches stamps shaped dddd-dd-dd, optional whitespace, dd:dd:dd. Each match is handed to
        // OutPutMatch.
        Regex reg = new Regex(@"\d{4}[-](\d{2})[-]\d{2}\s*\d{2}[:]\d{2}[:]\d{2}",RegexOptions.IgnoreCase);
        return reg.Replace(ss, new   MatchEvaluator(PublicFunction.OutPutMatch));
    }

    /// <summary>
    /// MatchEvaluator for DealReplaceJsonSpace: turns the spaces inside one matched timestamp into
    /// "+".
    /// </summary>
    public static string OutPutMatch(Match match)
    {
        string ss = match.Value;
        ss = ss.Replace(" ", "+");
       return ss;
    }

    /// <summary>
    /// Uri.EscapeUriString leaves URI-reserved characters such as "/", "?" and "&amp;" unescaped.
    /// Use ConvertToUrlEnCode when a value must be escaped as a single parameter.
    /// </summary>
    public static string ConvertToUrlCode(string unicodeString)
    {
        return Uri.EscapeUriString(unicodeString);
    }

    public static string ConvertToUrlEnCode(string unicodeString)
    {
        return WWW.EscapeURL(unicodeString);
    }

    /// <summary>
    /// 在中文和标记位置乱码转化。
    /// </summary>
    /// <param name="unicodeString"></param>
    /// <returns></returns>
    public static string ConvertToChinese(string unicodeString)
    {
        if (string.IsNullOrEmpty(unicodeString))
        {
            return string.Empty;
        }
        string result = unicodeString;
        try
        {
            // Matches literal six-character escapes of the form backslash, "u" and four hex
            // digits, in either case.
            Regex reg = new Regex(@"\\u[0123456789abcdef]{4}", RegexOptions.IgnoreCase);
            MatchCollection mc = reg.Matches(unicodeString);
            for (int i = 0, imax = mc.Count; i < imax; i++)
            {
                Match mat = mc[i];
                result = result.Replace(mat.Value, ConverUnicodeStringToChar(mat.Value).ToString());
            }
        }
        catch (Exception ex)
        {
            Debug.LogWarning(string.Format("Catch={0}", ex.Message));
        }
        return result;
    }

    /// <summary>
    /// Strips the leading two characters and parses the rest as hex. On a parse error it logs and
    /// returns '\0'.
    /// </summary>
    private static char ConverUnicodeStringToChar(string str)
    {
        char codeChar = new char();
        try
        {
            codeChar = (char)int.Parse(str.Remove(0, 2), System.Globalization.NumberStyles.HexNumber);
        }
        catch (Exception ex)
        {
            Debug.LogWarning(string.Format("Catch={0}", ex.Message));
        }
        return codeChar;
    }

    public static string UTF8ToGB2312(string str)
    {
        try
        {
            if (str == null)
            {
                return string.Empty;
            }
            StringBuilder decoded = new StringBuilder();
            int length = str.Length;
            int i = 0;
            while (i != length)
            {
                if (Uri.IsHexEncoding(str, i) == true)
                {
                    // Uri.HexUnescape decodes one %XX sequence and moves i past it. Each %XX
                    // becomes a single char of that byte value; multi-byte sequences are not
                    // joined into one character.
                    decoded.Append(Uri.HexUnescape(str, ref i));
                }
                else
                {
                    decoded.Append(str[i++]);
                }
            }
            // Pluses are turned into spaces only after decoding, so an encoded "%2B" also ends up
            // as a space.
            return decoded.ToString().Replace("+", " ");
        }
        catch
        {
            // Any exception during decoding returns null, while a null input returns an empty
            // string.
            return null;
        }
    }
    /// <summary>
    /// 把一个List格式数据转化为Json数组形式。
    /// </summary>
    /// <param name="list"></param>
    /// <returns></returns>
    public static string TransListToJson(List<string> list)
    {
        StringBuilder sb = new StringBuilder();
        try
        {
            // Items are joined with commas as they are, with no brackets or quotes: ["a","b"]
            // gives "a,b".
            for (int i = 0; i < list.Count; i++)
            {
                if(i>0){
                    sb.Append(",");
                }
                sb.Append(list[i]);
            }
        }
        catch (Exception ex)
        {
            Debug.LogWarning(string.Format("Catch={0}", ex.Message));
        }
        return sb.ToString();
    }
    /// <summary>
    /// 把一个字典转化为Json.Code:无{}。
    /// </summary>
    /// <param name="dic"></param>
    /// <returns></returns>
    public static string TransToJson(Dictionary<string,string> dic)
    {
        StringBuilder sb = new StringBuilder("{");
        try
        {
            int i = 0;
            // Keys are written unescaped, so a key with a quote in it breaks the output.
            foreach (string k in dic.Keys)
            {
                if (i>0)
                {
                    sb.Append(",");
                }
                string value = dic[k];
                if (value == null)
                {
                    value = string.Empty;
                }
                else
                {
                    // Braces are stripped from values first, then TransCodeEnToCn turns the quote,
                    // colon and comma into full-width forms. A value "a:b" is therefore written as
                    // "a：b" and cannot close the string early.
                    value = value.Replace("{", string.Empty);
                    value = value.Replace("}", string.Empty);
                    value = TransCodeEnToCn(value);
                }
                sb.Append("\"");
                sb.Append(k);
                sb.Append("\":\"");
                sb.Append(value);
                sb.Append("\"");

                i++;
            }
            sb.Append("}");
        }
        catch (Exception ex)
        {
            Debug.LogWarning(string.Format("Catch={0}", ex.Message));
        }
        return sb.ToString();
    }
    /// <summary>
    /// 转换英文代码为中文的方法，防止转换Json等代码网络存储失败
    /// </summary>
    /// <param name="code"></param>
    /// <returns></returns>
    public static string TransCodeEnToCn(string code)
    {
        if (code == null)
        {
            return null;
        }
        code = code.Replace("{", "{");
        code = code.Replace("}", "}");
        code = code.Replace("[", "【");
        code = code.Replace("]", "】");
        code = code.Replace("\"", "“");
        code = code.Replace(":", "：");
        code = code.Replace(",", "，");
        code = code.Replace("#", string.Empty);
        code = code.Replace("$", string.Empty);
        code = code.Replace("/*", "*");
        code = code.Replace("*/", "*");
        return code;
    }

    /// <summary>
    /// 判断传入的Json字典数据，如果是正确的Json数据，返回“cd”的数值：0代表成功，1代表超时，2代表出错
    /// 如果不是正确的格式，返回-1
    /// </summary>
    /// <param name="dic"></param>
    /// <returns>“cd”的数值：0代表成功，1代表超时，2代表出错</returns>
    public static int JudgeDataOk(Dictionary<string,string> dic)
    {
        try
        {
            // A missing key or null dictionary falls through to -1.
            if (dic != null && dic.ContainsKey("cd"))
            {
                // int.Parse throws on a non-numeric "cd", which the catch turns into -1.
                return int.Parse(dic["cd"]);
            }
        }
        catch (Exception ex)
        {
            Debug.LogWarning(string.Format("Catch={0}", ex.Message));
        }
        return -1;
    }
    /// <summary>
    /// 判断传入的Json字典数据，如果是正确的Json数据，返回“dt”错误的原因，否则返回空字符串.
    /// </summary>
    /// <param name="dic"></param>
    /// <returns></returns>
    public static string JudgeDataDetail(Dictionary<string, string> dic)
    {
        try
        {
            // A missing "dt" gives an empty string, never null.
            if (dic != null && dic.ContainsKey("dt"))
            {
                return dic["dt"];
            }
        }
        catch (Exception ex)
        {
            Debug.LogWarning(string.Format("Catch={0}", ex.Message));
        }
        return string.Empty;
    }

    /// <summary>
    /// Fills detail before reading the code, so detail is set whenever the method returns normally.
    /// </summary>
    public static int JudgeDataResultAndDetail(Dictionary<string, string> dic, out string detail)
    {
        try
        {
            detail = JudgeDataDetail(dic);
            return JudgeDataOk(dic);

        }
        catch (Exception ex)
        {
            Debug.LogWarning(string.Format("Catch={0}", ex.Message));
            detail = string.Format("Catch={0}", ex.Message);
            return -1;
        }
    }

    /// <summary>
    /// A missing key logs a warning and returns null. A key holding null also returns null, but
    /// without the warning.
    /// </summary>
    public static string GetStringFromDic(Dictionary<string, string> dic, string key)
    {
        if (dic != null && dic.ContainsKey(key))
        {
            return dic[key];
        }
        Debug.LogWarning(string.Format("GetStringFromDic：Key={0}/字典为空或者关键字不存在！", key));
        return null;
    }

    /// <summary>
    /// Return values: -1 when the dictionary is null or lacks the key, 0 for a null or empty value,
    /// and 0 when TryParse fails. A stored "-1" is indistinguishable from a missing key.
    /// </summary>
    public static int GetIntFromDic(Dictionary<string, string> dic, string key)
    {
        if (dic != null && dic.ContainsKey(key))
        {
            if (dic[key] == null || dic[key] == string.Empty)
            {
                return 0;
            }
            int value = 0;
            int.TryParse(dic[key], out value);
            return value;
        }
        Debug.LogWarning(string.Format("GetIntFromDic：Key={0}/字典为空或者关键字不存在！", key));
        return -1;
    }

    /// <summary>
    /// Same sentinels as GetIntFromDic, parsed as long.
    /// </summary>
    public static long GetLongFromDic(Dictionary<string, string> dic, string key)
    {
        if (dic != null && dic.ContainsKey(key))
        {
            if (dic[key] == null || dic[key] == string.Empty)
            {
                return 0;
            }
            long value = 0;
            long.TryParse(dic[key], out value);
            return value;
        }
        Debug.LogWarning(string.Format("GetLongFromDic：Key={0}/字典为空或者关键字不存在！", key));
        return -1;
    }

    /// <summary>
    /// Same sentinels as GetIntFromDic. float.TryParse uses the current culture, so the decimal
    /// separator follows the device locale.
    /// </summary>
    public static float GetFloatFromDic(Dictionary<string, string> dic, string key)
    {
        if (dic != null && dic.ContainsKey(key))
        {
            if (dic[key] == null || dic[key] == string.Empty)
            {
                return 0;
            }
            float value = 0;
            float.TryParse(dic[key], out value);
            return value;
        }
        Debug.LogWarning(string.Format("GetFloatFromDic：Key={0}/字典为空或者关键字不存在！", key));
        return -1;
    }


    /// <summary>
    /// For three-level maps. This returns a key, not a value: the first key of the inner level in
    /// enumeration order.
    /// </summary>
    public static string GetStringFromDic(Dictionary<string, Dictionary<string, Dictionary<string, string>>> dic, string key1, string key2)
    {
        if (dic != null && dic.ContainsKey(key1))
        {
            Dictionary<string, Dictionary<string, string>> tmpDic = dic[key1];
            // With key2 null, the first key of the second level is returned. An empty level falls
            // through to the warning and null.
            if (key2 == null)
            {
                foreach (string v in tmpDic.Keys)
                {
                    return v;
                }
            }
            else
            {
                // With key2 given, the first key of the third-level dictionary under key2 is
                // returned.
                if (tmpDic.ContainsKey(key2))
                {
                    Dictionary<string, string> v2Dic = tmpDic[key2];
                    foreach (string v in v2Dic.Keys)
                    {
                        return v;
                    }
                }
            }
        }
        Debug.LogWarning(string.Format("GetStringFromDic：Key1={0}/Key2={1}/字典为空或者关键字不存在！", key1, key2));
        return null;
    }
    /// <summary>
    /// Same lookup as the nested GetStringFromDic, but the found key goes through int.Parse, which
    /// throws on a non-numeric key.
    /// </summary>
    public static int GetIntFromDic(Dictionary<string, Dictionary<string, Dictionary<string, string>>> dic, string key1, string key2)
    {
        if (dic != null && dic.ContainsKey(key1))
        {
            Dictionary<string, Dictionary<string, string>> tmpDic = dic[key1];
            if (key2 == null)
            {
                foreach (string v in tmpDic.Keys)
                {
                    return int.Parse(v);
                }
            }
            else
            {
                if (tmpDic.ContainsKey(key2))
                {
                    Dictionary<string, string> v2Dic = tmpDic[key2];
                    foreach (string v in v2Dic.Keys)
                    {
                        return int.Parse(v);
                    }
                }
            }
        }
        Debug.LogWarning(string.Format("GetIntFromDic：Key1={0}/Key2={1}/字典为空或者关键字不存在！", key1, key2));
        // Unlike the flat GetIntFromDic, a miss here returns 0, not -1.
        return 0;
    }

    /// <summary>
    /// Returns the shared inner dictionary, so changes made by the caller show up in dic.
    /// </summary>
    public static Dictionary<string, Dictionary<string, string>> GetDicFromDic(Dictionary<string, Dictionary<string, Dictionary<string, string>>> dic, string key)
    {
        if (dic != null && dic.ContainsKey(key))
        {
            return dic[key];
        }
        Debug.LogWarning(string.Format("GetDicFromDic：Key={0}/字典为空或者关键字不存在！", key));
        return null;
    }

    /// <summary>
    /// Uses '#' as the separator: "a#b#c" with index 1 gives "b".
    /// </summary>
    public static string GetStringFromText(string text, int index)
    {
        return GetStringFromText(text, index, '#');
    }
    public static string GetStringFromText(string text, int index, char split)
    {
        string result = string.Empty;
        string[] strSplit = text.Split(split);
        // An out-of-range index gives an empty string; a null text throws before this point.
        if (index >= 0 && index < strSplit.Length)
        {
            result = strSplit[index];
            return result;
        }
        return result;
    }

    public static int GetIntFromText(string text, int index)
    {
       return GetIntFromText(text, index, '#');
    }
    /// <summary>
    /// An out-of-range index or an unparsable piece both give 0.
    /// </summary>
    public static int GetIntFromText(string text, int index, char split)
    {
        string[] strSplit = text.Split(split);
        if (index >= 0 && index < strSplit.Length)
        {
            string getStr = strSplit[index];
            int value = 0;
            int.TryParse(getStr, out value);
            return value;
        }
        return 0;
    }

    /// <summary>
    /// Starts routine on owner for key, first stopping the one last started there for the same key
    /// (a wrap row refilled while its previous fill still runs).
    /// </summary>
    public static void RestartCoroutine(MonoBehaviour owner, Dictionary<GameObject, Coroutine> running, GameObject key, IEnumerator routine)
    {
        Coroutine last;
        // The caller owns the dictionary, one per owner, keyed by GameObject identity. A stored
        // null handle is skipped.
        if (running.TryGetValue(key, out last) && last != null)
        {
            owner.StopCoroutine(last);
        }
        // The new handle always overwrites the slot, so only the latest routine per key can be
        // stopped later.
        running[key] = owner.StartCoroutine(routine);
    }

    /// <summary>
    /// 摧毁目标下属的所有子节点。
    /// </summary>
    /// <param name="targe"></param>
    public static void DestoryTargeAllChildren(this GameObject targe)
    {
        // A null target is silently ignored, unlike the other overloads, which read
        // targe.transform directly.
        if (targe == null)
        {
            return;
        }

        Transform tran = targe.transform;

        if (tran == null)
        {
            Debug.LogWarning("DestoryTargeChildren / tran is Null !");
            return;
        }

        if (tran.childCount > 0)
        {
            // Object.Destroy is deferred to the end of the frame, so childCount stays the same
            // during the loop and every index stays valid. The children remain until then.
            for (int k = 0; k < tran.childCount; k++)
            {
                UnityEngine.Object.Destroy(tran.GetChild(k).gameObject);
            }
        }
    }

    /// <summary>
    /// 摧毁目标下属的所有子节点，指定了go。
    /// </summary>
    /// <param name="targe"></param>
    /// <param name="go"></param>
    public static void DestoryTargeAllChildren(this GameObject targe, GameObject go)
    {
        Transform tran = targe.transform;
        if (tran == null)
        {
            Debug.LogWarning("DestoryTargeChildren / tran is Null !");
            return;
        }

        if (tran.childCount > 0)
        {
            for (int k = 0; k < tran.childCount; k++)
            {
                GameObject child = tran.GetChild(k).gameObject;
                // Keeps the one child equal to go and destroys the rest, with the same deferred
                // Destroy as the overload above.
                if (!child.Equals(go))
                {
                    UnityEngine.Object.Destroy(child);
                }
            }
        }
    }

    public static void DestoryTargeAllChildren(this GameObject targe, GameObject go,GameObject go2)
    {
        Transform tran = targe.transform;
        if (tran == null)
        {
            Debug.LogWarning("DestoryTargeChildren / tran is Null !");
            return;
        }

        if (tran.childCount > 0)
        {
            for (int k = 0; k < tran.childCount; k++)
            {
                GameObject child = tran.GetChild(k).gameObject;
                // Keeps both go and go2; Unity's != also treats destroyed objects as null.
                if (child!=go&&child!=go2)
                {
                    UnityEngine.Object.Destroy(child);
                }
            }
        }
    }

    /// <summary>
    /// 查找go下子节点
    /// </summary>
    /// <param name="targe"></param>
    /// <param name="Name"></param>
    /// <returns></returns>
    public static GameObject FindChildByNameInTager(GameObject targe, string Name)
    {
        Transform tran = targe.transform;
        if (tran == null)
        {
            return null;
        }

        // Searches direct children only, comparing names exactly; the first match wins.
        for (int k = 0; k < tran.childCount; k++)
        {
            if (tran.GetChild(k).name == Name)
            {
                return tran.GetChild(k).gameObject;
            }
        }
        return null;
    }


    /// <summary>
    /// 根据物体的世界坐标，计算出物体obj1的父节点本地坐标与obj2在同一个世界坐标的本地坐标。
    /// </summary>
    /// <param name="obj1"></param>
    /// <param name="obj2"></param>
    /// <returns></returns>
    public static Vector3 CountVector3FromObj1ToObj2(GameObject obj1, GameObject obj2)
    {
        if (obj2 != null && obj1 != null)
        {
            // Moves obj1 onto obj2's world position, reads the resulting local position, then
            // restores the old one. The net result is obj2's position in obj1's parent space.
            Vector3 tmpV3 = obj1.transform.localPosition;
            obj1.transform.position = obj2.transform.position;
            Vector3 resultV3 = obj1.transform.localPosition;
            obj1.transform.localPosition = tmpV3;
            return resultV3;
        }
        return Vector3.zero;
    }

    /// <summary>
    ///设置label颜色
    /// </summary>
    /// <param name="colorFront">第一个颜色串</param>
    /// <param name="label">内容</param>
    /// <param name="colorBehind">第二个颜色串</param>
    /// <returns></returns>
    public static string SetLabelColor(string colorFront, string label, string colorBehind)
    {
        // Plain concatenation, colorFront + label + colorBehind, for example an NGUI color tag,
        // the text and a closing "[-]".
        StringBuilder coron = new StringBuilder(colorFront);
        coron.Append(label);
        coron.Append(colorBehind);
        return coron.ToString();

    }


    /// <summary>
    /// 星级限制
    /// </summary>
    /// <param name="star"></param>
    /// <returns></returns>
    public static int StarConditions(int star)
    {
        //不能小于1星和大于4星
        if (star < 1){
            // For example 0 becomes 1 and 7 becomes 4.
            star = 1;
        }else if (star > 4){
            star = 4;
        }
        return star;
    }

    /// <summary>
    /// 整体嫁接不全的Go，达到UI对称的目的。
    /// </summary>
    /// <param name="incomplete"></param>
    /// <param name="complete"></param>
    public static GameObject CopyComponent(GameObject incomplete, GameObject complete)
    {
        // Both arrays are depth-first and include the roots and inactive nodes. Nodes are paired
        // by index, so complete needs at least as many transforms as incomplete, in the same
        // layout.
        Transform[] incompleteTrans = incomplete.GetComponentsInChildren<Transform>(true);
        Transform[] completeTrans = complete.GetComponentsInChildren<Transform>(true);
        for (int i = 0, imax = incompleteTrans.Length; i < imax; i++)
        {
            // incomplete itself is returned, changed in place.
            CopyComponentObj(incompleteTrans[i].gameObject, completeTrans[i].gameObject);
        }
        return incomplete;
    }
    /// <summary>
    /// 单体嫁接图片和文字。
    /// </summary>
    /// <param name="incomplete"></param>
    /// <param name="complete"></param>
    private static void CopyComponentObj(GameObject incomplete, GameObject complete)
    {
        UISprite iSprite = null;
        {
            UILabel cLabel = complete.GetComponent<UILabel>();
            UISprite cSprite = complete.GetComponent<UISprite>();
            // A widget is added only when the matching node in complete has one, so a node without
            // a sprite or label gets nothing.
            if (cSprite != null)
            {
                iSprite = incomplete.gameObject.AddComponent<UISprite>();
                if (iSprite != null)
                {
                    iSprite.atlas = cSprite.atlas;
                    iSprite.type = cSprite.type;
                    iSprite.flip = cSprite.flip;
                    iSprite.spriteName = cSprite.spriteName;
                    iSprite.centerType = cSprite.centerType;

                    iSprite.pivot = cSprite.pivot;
                    iSprite.depth = cSprite.depth;
                    iSprite.color = cSprite.color;
                    iSprite.width = cSprite.width;
                    iSprite.height = cSprite.height;

                }
            }
            // A node may get both a sprite and a label when its counterpart has both.
            if (cLabel != null)
            {
                var iLabel = incomplete.gameObject.AddComponent<UILabel>();
                if (iLabel != null)
                {
                    iLabel.trueTypeFont = cLabel.trueTypeFont;
                    iLabel.bitmapFont = cLabel.bitmapFont;
                    iLabel.fontSize = cLabel.fontSize;
                    iLabel.material = cLabel.material;

                    iLabel.text = cLabel.text;
                    iLabel.overflowMethod = cLabel.overflowMethod;
                    iLabel.alignment = cLabel.alignment;
                    iLabel.keepCrispWhenShrunk = cLabel.keepCrispWhenShrunk;

                    iLabel.applyGradient = cLabel.applyGradient;
                    iLabel.gradientTop = cLabel.gradientTop;
                    iLabel.gradientBottom = cLabel.gradientBottom;
                    iLabel.effectStyle = cLabel.effectStyle;
                    iLabel.effectColor = cLabel.effectColor;
                    iLabel.effectDistance = cLabel.effectDistance;
                    iLabel.spacingX = cLabel.spacingX;
                    iLabel.spacingY = cLabel.spacingY;
                    iLabel.maxLineCount = cLabel.maxLineCount;

                    iLabel.color = cLabel.color;
                    iLabel.pivot = cLabel.pivot;
                    iLabel.depth = cLabel.depth;
                    iLabel.width = cLabel.width;
                    iLabel.height = cLabel.height;
                }
            }

        }
    }


    /// <summary>
    /// nums is the item count. bol is passed on to wrap.Reset. maxnum above 0 is the row count that
    /// fits without scrolling. first is stored on the wrap.
    /// </summary>
    public static void SetPUIWrapContent(PUIWrapContent wrap, bool bol, int nums, int maxnum, UIEventListener.VoidDelegate DealClick, PUIWrapContent.Callback callback, float first = 0f)
    {
        Transform wraptran = wrap.transform;
        // Every existing row is hidden before the reset, so rows left over from a longer list do
        // not stay visible.
        for (int k = 0; k < wraptran.childCount; k++)
        {
            GameObject child = wraptran.GetChild(k).gameObject;
            child.gameObject.SetActive(false);
        }

        wrap.transform.localPosition = Vector3.zero;
        wrap.InitItemData = callback;

        int num = nums;

        wrap.num = num;
       
        // EachPageNum 0 means one item per row, and the caller's callback fills rows directly.
        if (wrap.EachPageNum == 0)
        {
            wrap.maxNum = num;
            wrap.updateItemCallback = callback;
        }
        else
        {
            // 改变多条的逻辑  新的逻辑
            int pagenum = wrap.EachPageNum;
            int spacings = wrap.EachPageSpacing;
            // With several items per row, maxNum is the row count, rounded up. 6 items at 3 per
            // row give 2 rows. 7 give (7 + 2) / 3 = 3 rows, and 0 items give 0.
            if (num % pagenum == 0)
            {
                wrap.maxNum = num / pagenum;
            }
            else
            {
                wrap.maxNum = (num + (pagenum - num % pagenum)) / pagenum;
            }
            if (num <= pagenum && num > 0)
            {
                wrap.maxNum = 1;
            }
            // Rows are filled through InitItemDataMain, which spreads one row index over
            // EachPageNum item slots and calls the stored InitItemData for each.
            wrap.updateItemCallback = InitItemDataMain;
        }
        wrap.first = first;

        wrap.clickCallback = DealClick;
        // Reset runs only after the count, callbacks, first and click handler have been assigned.
        wrap.Reset(bol);

        // Scrolling is switched off when all rows fit. This needs a UIScrollView on the wrap's
        // parent, or the lookup returns null and throws.
        if (maxnum > 0)
        {
            if (wrap.maxNum <= maxnum)
            {
                wrap.transform.parent.GetComponent<UIScrollView>().enabled = false;
            }
            else
            {
                wrap.transform.parent.GetComponent<UIScrollView>().enabled = true;
            }
        }
    }


    /// <summary>
    /// Row callback installed by SetPUIWrapContent. It expects the row to have a direct child named
    /// "Item" as the first slot, with extra slots named Item0, Item1 and so on beside it.
    /// </summary>
    public static void InitItemDataMain(GameObject item, int index)
    {
        PUIWrapContent wrap = item.transform.parent.GetComponent<PUIWrapContent>();
        List<bool> itembool = new List<bool>();
        // Throws NullReferenceException if the row has no "Item" child.
        GameObject itemgo = GetComponentByLocalPath<Transform>(item.gameObject, "Item").gameObject;
        List<GameObject> ItemList = new List<GameObject>();
        for (int i = 0; i < wrap.EachPageNum - 1; i++)
        {
            itembool.Add(false);
        }
        Transform tran = itemgo.transform.parent;
        // Existing extra slots are collected in hierarchy order. Data indexes are later assigned
        // by position in ItemList, not by the digits in the names.
        for (int k = 0; k < tran.childCount; k++)
        {
            GameObject child = tran.GetChild(k).gameObject;
            for (int j = 0; j < wrap.EachPageNum; j++)
            {
                if (child.name == "Item" + j)
                {
                    itembool[j] = true;
                    ItemList.Add(child);
                }
            }
        }
        for (int m = 0; m < itembool.Count; m++)
        {
            if (!itembool[m])
            {
                // Missing slots are cloned from the template and placed (m + 1) × EachPageSpacing
                // to its right on x. Once named, later calls for the same row find them and do not
                // clone them again.
                GameObject newItem = GameObject.Instantiate(itemgo);
                newItem.transform.parent = itemgo.transform.parent;
                newItem.transform.localPosition = new Vector3(itemgo.transform.localPosition.x + (m + 1) * wrap.EachPageSpacing,
                    itemgo.transform.localPosition.y,
                    itemgo.transform.localPosition.z);
                newItem.transform.localScale = Vector3.one;
                newItem.name = "Item" + m;
                itembool[m] = true;
                ItemList.Add(newItem);
                //为新创的增加点击事件
                BoxCollider[] bcs = newItem.gameObject.GetComponentsInChildren<BoxCollider>();
                // Clones get the wrap's click handler on every BoxCollider inside them, including
                // any listener already copied from the template.
                foreach (var bc in bcs)
                {
                    UIEventListener lis = UIEventListener.Get(bc.gameObject);
                    lis.onClick = wrap.clickCallback;
                }
            }
        }

        // Row index times EachPageNum gives the template's data index. With 3 per row, row 2
        // starts at 6, and the extra slots get 7 and 8.
        index *= wrap.EachPageNum;
        wrap.InitItemData(itemgo, index);
        for (int i = 0; i < ItemList.Count; i++)
        {
            // Slots beyond the last item are hidden. With 7 items and 3 per row, row 2 shows only
            // index 6; the slots for 7 and 8 are turned off.
            if (index + i + 1 >= wrap.num)
            {
                ItemList[i].SetActive(false);
            }
            else
            {
                ItemList[i].SetActive(true);
                wrap.InitItemData(ItemList[i], index + i + 1);
            }
        }
    }

    /// <summary>
    /// 查找子节点中是否包含“BtnIcon”，绑定物品ID。
    /// </summary>
    /// <param name="objs"></param>
    /// <param name="id"></param>
    /// <returns></returns>
    public static GameObject SetPic(this GameObject objs, int id)
    {
        // Short form: passes ph 20, no count, no star and the ItemIcon type.
        return SetPic(objs, id, 20, 0, 0, IconType.ItemIcon);
    }

    /// <summary>
    /// 查找子节点中是否包含“BtnIcon”，绑定物品ID。
    /// </summary>
    /// <param name="objs"></param>
    /// <param name="id"></param>
    /// <param name="ph">扩展品质，用于内功品质之类的。</param>
    /// <param name="count"></param>
    /// <returns></returns>
    public static GameObject SetPic(this GameObject objs, int id, int ph, int count, int star, IconType type)
    {
        bool isExist = false;
        GameObject go = null;
        Transform tran = objs.transform;
        // If several direct children are named "BtnIcon", the last one's icon result wins.
        for (int i = 0; i < tran.childCount; i++)
        {
            GameObject child = tran.GetChild(i).gameObject;
            if (child.name == "BtnIcon")
            {
                go = Game.GetResourceManager().GetIconByKey(child, id, type, ph, IconSize.Fine);
                isExist = true;
            }
        }
        // With no "BtnIcon" child, GetIconByKey receives null as its target.
        if (!isExist)
        {
            go = Game.GetResourceManager().GetIconByKey(go, id, type, ph, IconSize.Fine);
        }
        // Whatever object comes back is re-parented under objs, centred, given unit scale and
        // renamed "BtnIcon", so the next call finds it. It must carry a BoxCollider.
        go.transform.parent = objs.transform;
        go.transform.localPosition = new Vector3(0, 0, 0);
        go.transform.localScale = Vector3.one;
        go.name = "BtnIcon";
        go.GetComponent<BoxCollider>().enabled = true;

        if (DBStore.instance.ItemDic().ContainsKey(id) && DBStore.instance.ItemDic()[id].ItemType == 17)
            count = 0;//textureItem数量为0
        // A count or star of 0 or below leaves that part of the icon untouched. The type-17
        // override above applies before this check.
        if (count > 0)
            go.GetComponent<UIIconManager>().SetIconCount(count);
        if (star > 0)
            go.GetComponent<UIIconManager>().SetStar(star, false);

        return go;
    }

    #region "--random--"

    /// <summary>
    /// Distance on the XZ plane only, with y ignored. Max minus Min is the absolute difference, so
    /// (0,5,0) and (3,9,4) give 5.
    /// </summary>
    public static double GetDistance(Vector3 p1, Vector3 p2)
    {
        return Math.Sqrt(Math.Pow(Math.Max(p1.x, p2.x) - Math.Min(p1.x, p2.x), 2.0) + Math.Pow(Math.Max(p1.z, p2.z) - Math.Min(p1.z, p2.z), 2.0));
    }

    /// <summary>
    /// 根据权重随机取得列表指定数量内容
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="list">RandomObject的列表</param>
    /// <param name="count">需要取得的数量</param>
    /// <returns></returns>
    public static List<T> GetRandomList<T>(List<T> list, int count) where T : RandomObject
    {
        //列表为空
        if (list == null || list.Count <= count || count <= 0)
        {
            // If count is zero or below, or not below the list size, the same list reference comes
            // back unshuffled. A null list returns null.
            return list;
        }

        // The +1 gives zero-weight entries a base of 1, so they can still be chosen.
        int totalWeight = 0;
        for (int i = 0; i < list.Count; i++)
            totalWeight += list[i].Weight + 1;

        System.Random rd = new System.Random(GetRandomSeed());
        List<KeyValuePair<int, int>> absWeights = new List<KeyValuePair<int, int>>();
        for (int i = 0; i < list.Count; i++)
        {
            // Each entry's score is its weight + 1 plus one random draw in [0, totalWeight). With
            // weights 0 and 9, totalWeight is 11, the scores are 1 + r0 and 10 + r1, and the
            // heavier entry usually scores higher.
            int absWeight = list[i].Weight + 1 + rd.Next(0, totalWeight);
            absWeights.Add(new KeyValuePair<int, int>(i, absWeight));
        }
        // Sorts by score, highest first, and the first count entries are then taken. Entries are
        // distinct because each index appears once.
        absWeights.Sort(delegate(KeyValuePair<int, int> kvp1, KeyValuePair<int, int> kvp2) { return kvp2.Value - kvp1.Value; });
        List<T> retnList = new List<T>();
        for (int i = 0; i < count; i++)
        {
            retnList.Add(list[absWeights[i].Key]);
        }
        return retnList;
    }

    /// <summary>
    /// 获取一个整数的随机种子
    /// </summary>
    /// <returns></returns>
    private static int GetRandomSeed()
    {
        // Seeds from four cryptographically random bytes, so calls in quick succession do not
        // share a seed, as a clock-based default could. The seed may be negative.
        byte[] bytes = new byte[4];
        System.Security.Cryptography.RNGCryptoServiceProvider rng = new System.Security.Cryptography.RNGCryptoServiceProvider();
        rng.GetBytes(bytes);
        return BitConverter.ToInt32(bytes, 0);
    }

    #endregion

    /// <summary>
    /// 是否显示剩余log.
    /// </summary>
    public static bool ShowLogSign = false;
}

/*
 * Runs a seven-day sign-in streak stored in PlayerPrefs as flags Day0 to Day6 plus the LastSignDay
 * date string, and opens the reward panel when today's slot is unclaimed. InitLater calls
 * CheckSign, which calls UpdateDailyState. That method restarts the streak if the last sign-in was
 * neither today nor yesterday, picks today's slot with GetThisDayIndex, then rebuilds a DailyClass
 * state for each day. SignIn only writes the flag and date. Init must run before UpdateDailyState
 * because it allocates dailyClass.
 */
using System;
using UnityEngine;

public enum DailyRewradState
{
    Lock,
    Got,
    ToGet
}

public class DailyClass
{
    public int index;
    public DailyRewradState state;

    /// <summary>
    /// Grows by 50 per day: index 0 pays 50 and index 6 pays 350.
    /// </summary>
    public int Reward
    {
        get
        {
            return (index + 1) * 50;
        }
    }

}

public class DailySignIn : GoController
{
    public string today;
    string lastday;
    public int todayindex;

    public int[] signindexs;

    public DailyClass[] dailyClass;

    public override void Init()
    {
        signindexs = new int[7];

        dailyClass = new DailyClass[7];
    }

    public override void InitLater()
    {
        base.InitLater();
        CheckSign();
    }

    public void CheckSign()
    {

        // GoManager fills its table in Awake, which finishes before any Start, so this lookup from
        // InitLater succeeds if this controller is registered as DailyControler. A false result
        // means some day is ToGet.
        if (!GoManager.GetControllerByName<DailySignIn>(GoControlEnum.DailyControler).UpdateDailyState())
        {

            //打开签到面板
            UIManager.GetPanelByName(UIPanelEnum.DailyRewardPanel).Show();
        }
    }

    public bool UpdateDailyState()
    {
        bool ifhide = true ;
        // Both dates use the yyyy-MM-dd format that GetYesterday also builds, so plain string
        // comparison works.
        today = DateTime.Now.ToString("yyyy-MM-dd");
        lastday = PlayerPrefs.GetString("LastSignDay");

        //当前时间和上次保存时间相隔一天时，将7天保存数据清空，重新签到
        if (today != lastday && GetYesterday() != lastday)
        {
            // A stored date that matches neither today nor yesterday means a day was skipped, so
            // every flag is cleared and the streak restarts at Day0.
            Init7DayPrefs();
        }

        //根据PlayerPrefs保存的index找到今天的上标（第几天）
        todayindex = GetThisDayIndex();

        //设置每天的Btn状态，如果有一天没有签到，跳出签到界面
        for (int i = 0; i < 7; i++)
        {
            // The states are rebuilt from PlayerPrefs on every call, so after SignIn the array is
            // stale until this method runs again.
            dailyClass[i] = new DailyClass();

            dailyClass[i].index = i;

            int returnvalue = PlayerPrefs.GetInt("Day" + i);

            if (returnvalue == 0)
            {
                dailyClass[i].state = DailyRewradState.Lock;
                // Only today's unclaimed slot becomes ToGet; every other unclaimed day stays Lock.
                if (i == todayindex)
                {
                    dailyClass[i].state = DailyRewradState.ToGet;
                    ifhide = false;

                }
            }
            else
            {
                dailyClass[i].state = DailyRewradState.Got;
            }

        }

        return ifhide;
    }

    /// <summary>
    /// 今天签到
    /// </summary>
    public void SignIn()
    {
        // Uses the todayindex from the most recent UpdateDailyState, so that method must have run
        // first.
        PlayerPrefs.SetInt("Day" + todayindex, 1);
        PlayerPrefs.SetString("LastSignDay", DateTime.Now.ToString("yyyy-MM-dd"));
    }

    /// <summary>
    /// 将签到数据初始化
    /// </summary>
    public static void Init7DayPrefs()
    {
        for (int i = 0; i < 7; i++)
        {
            PlayerPrefs.SetInt("Day" + i, 0);
        }
    }

    /// <summary>
    /// 当前可签到index
    /// </summary>
    /// <returns></returns>
    public int GetThisDayIndex()
    {
        // Returns the first unclaimed slot, or the slot before it if today was already signed, so
        // the claimed day shows as Got and cannot be clicked again. With Day0 to Day2 set and Day3
        // clear, this gives 2 after signing today and 3 otherwise.
        for (int i = 0; i < 7; i++)
        {
            int returnvalue = PlayerPrefs.GetInt("Day" + i);

            if (returnvalue == 0)
            {
                if (today == lastday)//当天已经签过了，所以将上标0-1，即签过的只能用btn显示，不能点
                {
                    if (i == 0)
                    {
                        return 0;
                    }
                    return i - 1;

                }
                return i;

            }


        }

        //菜籽七天都签到完了的情况下，第二天开始又重置了
        if (today != lastday)
        {
            Init7DayPrefs();
        }
        return 0;
    }

    /// <summary>
    /// 获得前一天
    /// </summary>
    /// <returns></returns>
    public string GetYesterday()
    {
        // Works out the previous calendar date by hand. For example, day 1 of month 3 in a leap
        // year gives day 29 of month 2, and day 1 of month 1 goes back to day 31 of month 12 of
        // the previous year.
        string today = DateTime.Now.ToString("yyyy-MM-dd");
        string[] splitday = today.Split('-');
        int year = int.Parse(splitday[0]);
        int month = int.Parse(splitday[1]);
        int day = int.Parse(splitday[2]);

        //如果是1号的话。则进一天，再分析出是几月几号
        if (day == 1)
        {
            if (month == 1)
            {
                year--;
                month = 12;
                day = 31;
            }
            else
            {
                month--;
                if (month == 1 || month == 3 || month == 5 || month == 7 || month == 8 || month == 10 || month == 12)
                {
                    day = 31;
                }
                else if (month == 2)
                {
                    // Gregorian leap rule: divisible by 4 and not by 100, or divisible by 400.
                    if ((year % 4 == 0 && year % 100 != 0) || year % 400 == 0)
                    {
                        day = 29;
                    }
                    else
                    {
                        day = 28;
                    }
                }
                else
                {
                    day = 30;
                }
            }
        }
        else//不是1号的话，则直接天减一
        {
            day--;
        }


        string newmonth;
        string newday;

        // Month and day are zero-padded to two digits so the result matches the yyyy-MM-dd string
        // stored in LastSignDay.
        if (month < 10)
        {
            newmonth = "0" + month;
        }
        else
        {
            newmonth = month.ToString();
        }

        if (day < 10)
        {
            newday = "0" + day;
        }
        else
        {
            newday = day.ToString();
        }

        return year + "-" + newmonth + "-" + newday;
    }

}

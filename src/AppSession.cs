/*
 * Holds per-run session state, where every property has a public setter and the constructor sets
 * all of them to fixed starting values. SetData is the only method; it swaps in the result and log
 * lists and refreshes the timestamp.
 */
using System;
using System.Collections.Generic;

namespace Obsalin;

public class AppSession
{
    public string Code { get; set; } = string.Empty;
    public string Name { get; set; } = string.Empty;
    public string LastProcess { get; set; } = string.Empty;
    public string SearchKeyword { get; set; } = string.Empty;
    public string Category { get; set; } = string.Empty;
    public int TargetLimit { get; set; } = 10; //batas maksimum dalam memproses data

    public bool IsDebug { get; set; } = false;
    public bool IsLoadImage { get; set; } = false;
    public int Page { get; set; } = 1;
    public int ScrollKe { get; set; } = 1;
    public bool IsProcessing { get; set; } = false;
    public bool IsStopScroll { get; set; } = false;

    /// <summary>
    /// Cfg has no initializer, so it holds whatever object the constructor is given, including
    /// null.
    /// </summary>
    public AppSettings Cfg { get; set; }

    public List<LeadTarget> Targets { get; set; }
    public List<Lead> Results { get; set; }
    public List<Log> Logs { get; set; }

    public List<string> ListIds { get; set; }
    public List<string> ListIdsStr { get; set; }
    public int JmlInsert { get; set; }
    public int JmlUpdate { get; set; }
    public int JmlIgnored { get; set; }
    public DateTime LastUpdate { get; set; }

    public AppSession(string code, string name, AppSettings cfg)
    {
        Code = code;
        Name = name;
        LastProcess = "";
        SearchKeyword = "";
        Category = "";
        TargetLimit = 10;

        IsDebug = false;
        IsLoadImage = false;
        Page = 1;
        ScrollKe = 1;
        IsProcessing = false;
        IsStopScroll = false;

        Cfg = cfg;

        // Each session gets its own new empty lists, so these collections are non-null after
        // construction unless a caller later assigns null.
        Targets = [];
        Results = [];
        Logs = [];

        ListIds = [];
        ListIdsStr = [];
        JmlInsert = 0;
        JmlUpdate = 0;
        JmlIgnored = 0;
        // Stored in UTC; SetData refreshes it the same way.
        LastUpdate = DateTime.UtcNow;
    }

    /// <summary>
    /// Set Data ke variable di Session
    /// </summary>
    public void SetData(List<Lead> results, List<Log> logs)
    {
        // Only the list references are stored and nothing is copied, so the caller and the session
        // share these lists afterwards.
        Results = results;
        Logs = logs;

        LastUpdate = DateTime.UtcNow;
    }

}

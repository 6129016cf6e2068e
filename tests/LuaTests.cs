/*
 * Checks the generated XLua wrappers by calling them from C# through the LuaEnv with a type, a
 * member-kind index from Utils and a member name. It covers the stats helper singleton's tracking
 * methods, fields, static functions and constructor, the ad utility's statics, and the settings
 * reader's constructor. Instance methods get the helper as their first argument. Each tracking
 * call is checked through the last entry of the helper's Events list. Arguments of the wrong kind
 * come back as a LuaException carrying the wrapper's message.
 */
using System;
using System.Linq;
using LIBIISTAT;
using TORVILOR;
using XLua;
using XLua.CSObjectWrap;
using Xunit;

public class LuaTests : SceneTest
{
    static readonly Type Stat = typeof(LBStatHelper);
    readonly LuaEnv lua = new LuaEnv();

    /// <summary>
    /// Only the stats wrapper is registered for every test; the ad and settings wrappers are
    /// registered in the tests that use them.
    /// </summary>
    public LuaTests() { lua.Register(LIBIISTATLBStatHelperWrap.__Register); }

    /// <summary>
    /// Reads the static Instance through the class getter index and expects exactly one returned
    /// value.
    /// </summary>
    LBStatHelper Helper() { return (LBStatHelper)lua.Call(Stat, Utils.CLS_GETTER_IDX, "Instance").Single(); }

    /// <summary>
    /// Calls an instance method on the singleton, expects no return values, and reports the newest
    /// recorded event as its name and argument array.
    /// </summary>
    Tracked Call(string method, params object[] args)
    {
        LBStatHelper helper = Helper();
        Assert.Empty(lua.Call(Stat, Utils.METHOD_IDX, method, new object[] { helper }.Concat(args).ToArray()));
        return new Tracked(helper.Events.Last().Key, helper.Events.Last().Value);
    }

    record Tracked(string Name, object[] Args);

    [Fact]
    public void StatsMethodsReachTheHelperWithTheirArguments()
    {
        Assert.Same(LBStatHelper.Instance, Helper());
        Tracked track = Call("Track", "level_start", 3, "x");
        Assert.Equal("level_start", track.Name);
        Assert.Equal(new object[] { 3, "x" }, track.Args);
        Assert.Empty(Call("TrackPreEvent", "pre").Args);
        // The number 2 given for the action arrives as ADSActionType.Click, while a string in that
        // place fails conversion and is raised as a LuaException prefixed with "c# exception:".
        Assert.Equal(new object[] { ADSActionType.Click, ADSShowType.Video, "shop", "tag", "ad7", "g1" },
            Call("TrackADS", 2, ADSShowType.Video, "shop", "tag", "ad7", "g1").Args);
        Assert.Equal(new object[] { "gems", 1.99, "USD", "first" }, Call("TrackPaurchase", "gems", 1.99, "USD", "first").Args);
        Assert.Equal(new object[] { "p1" }, Call("TrackEnter_Product_Details_Page", "p1").Args);
        // These take no arguments, so each is checked only by its adding one event.
        foreach (string name in new[] { "TrackInstall", "TrackLaunch", "TrackActive", "TrackSessionIn", "TrackSessionOut", "UpdateSessionIndex", "TrackSessionRecord2" })
        {
            int before = Helper().Events.Count;
            Call(name);
            Assert.Equal(before + 1, Helper().Events.Count);
        }
        var bad = Assert.Throws<LuaException>(() => Call("TrackADS", "nonsense", 0, "s", "t", "a", "g"));
        Assert.StartsWith("c# exception:", bad.Message);
    }

    [Fact]
    public void InitMTTakesNothingOrTwoStrings()
    {
        Assert.Empty(Call("InitMT").Args);
        // InitMT accepts either no arguments or two strings, where null counts as a string; a
        // number in the second place gets the wrapper's invalid-arguments message.
        Assert.Equal(new object[] { "unity-1", null }, Call("InitMT", "unity-1", null).Args);
        var error = Assert.Throws<LuaException>(() => Call("InitMT", "unity-1", 5));
        Assert.Equal("invalid arguments to LIBIISTAT.LBStatHelper.InitMT!", error.Message);
    }

    [Fact]
    public void StatsFieldsReadAndWrite()
    {
        LBStatHelper helper = Helper();
        foreach (string name in new[] { "mAppId", "mAppKey", "URL" })
        {
            // Each field is set through the instance setter index and read back through the getter
            // index as a single value.
            lua.Call(Stat, Utils.SETTER_IDX, name, helper, name + "-value");
            Assert.Equal(new object[] { name + "-value" }, lua.Call(Stat, Utils.GETTER_IDX, name, helper));
        }
        // SetUrl true switches URL to the debug constant and false switches it back to the release
        // constant.
        Call("SetUrl", true);
        Assert.Equal(LBStatHelper.mDebugURL, helper.URL);
        Call("SetUrl", false);
        Assert.Equal(LBStatHelper.mReleaseURL, helper.URL);
    }

    [Fact]
    public void StatsClassFunctionsConstantsAndConstructor()
    {
        var day = new DateTime(2020, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        // Timestamps count seconds from the Unix epoch, so one hour later is 3600 more. The date
        // counts as changed at 24 hours apart but not at 23.
        Assert.Equal(new object[] { 1577836800L }, lua.Call(Stat, Utils.CLS_IDX, "ConvertToUnixTimestamp", day));
        Assert.Equal(new object[] { day.AddHours(1) }, lua.Call(Stat, Utils.CLS_IDX, "ConvertFromUnixTimestamp", 1577840400));
        Assert.Equal(new object[] { false }, lua.Call(Stat, Utils.CLS_IDX, "CheckDateChange", day, day.AddHours(23)));
        Assert.Equal(new object[] { true }, lua.Call(Stat, Utils.CLS_IDX, "CheckDateChange", day, day.AddHours(24)));

        long threshold = LBStatHelper.SESSION_INTERUPTION_THRESHOLD;
        // The threshold is static and shared, so it is saved and restored; the int 45 reads back
        // as a long.
        lua.Call(Stat, Utils.CLS_SETTER_IDX, "SESSION_INTERUPTION_THRESHOLD", 45);
        Assert.Equal(new object[] { 45L }, lua.Call(Stat, Utils.CLS_GETTER_IDX, "SESSION_INTERUPTION_THRESHOLD"));
        LBStatHelper.SESSION_INTERUPTION_THRESHOLD = threshold;

        // Constants are read through the class index, the same way functions are called.
        Assert.Equal(new object[] { "/promo" }, lua.Call(Stat, Utils.CLS_IDX, "ADSRemote"));
        foreach (string name in new[] { "mDebugURL", "mReleaseURL", "PreEvent", "CustomEvent" })
            Assert.IsType<string>(lua.Call(Stat, Utils.CLS_IDX, name).Single());

        // Construction through Lua gives an object separate from the singleton, and any argument
        // is rejected.
        var made = Assert.IsType<LBStatHelper>(lua.New(Stat).Single());
        Assert.NotSame(LBStatHelper.Instance, made);
        Assert.Equal("invalid arguments to LIBIISTAT.LBStatHelper constructor!", Assert.Throws<LuaException>(() => lua.New(Stat, 1)).Message);
    }

    [Fact]
    public void AdsWrapperReachesTheAdService()
    {
        Type ads = typeof(WJAdUtils);
        lua.Register(LIBIIWJAdUtilsWrap.__Register);
        // The class call with 1 logs a line containing Level2.
        Assert.Contains("Level2", Logged(() => lua.Call(ads, Utils.CLS_IDX, "ShowChartboost", 1)));
        lua.Call(ads, Utils.CLS_IDX, "SetAdSwitch", "on");
        Assert.Equal("on", WJAdUtils.AdSwitch);
        // The number 1 given as the flag reads back as true, and false passes straight through to
        // the static property.
        lua.Call(ads, Utils.CLS_SETTER_IDX, "IOSInGameEnabled", 1);
        Assert.Equal(new object[] { true }, lua.Call(ads, Utils.CLS_GETTER_IDX, "IOSInGameEnabled"));
        lua.Call(ads, Utils.CLS_SETTER_IDX, "IOSInGameEnabled", false);
        Assert.False(WJAdUtils.IOSInGameEnabled);
        Assert.Equal(new object[] { 2000 }, lua.Call(ads, Utils.CLS_IDX, "ACTION_VOID_SHOW_CHARTBOOST"));
        Assert.Equal(new object[] { 2100 }, lua.Call(ads, Utils.CLS_IDX, "ACTION_VOID_SET_AD_SWITCH"));
        // The ad utility exposes no constructor to Lua.
        Assert.Equal("TORVILOR.WJAdUtils does not have a constructor!", Assert.Throws<LuaException>(() => lua.New(ads)).Message);
    }

    [Fact]
    public void SettingReaderIsMadeOnlyWithoutArguments()
    {
        Type reader = typeof(SettingReader);
        lua.Register(TORVILORSettingReaderWrap.__Register);
        // SettingReader can be made only without arguments.
        Assert.IsType<SettingReader>(lua.New(reader).Single());
        Assert.Equal("invalid arguments to TORVILOR.SettingReader constructor!", Assert.Throws<LuaException>(() => lua.New(reader, "x")).Message);
    }
}

/*
 * Holds a target language and a development flag, and copies them into a given iBuildSetting. It
 * also forces the production server, turns tutorial and restore on, and turns the GCM, MyCard,
 * Mobage and Line flags off.
 */
using UnityEngine;


public class AutoBuild
{
    public iBuildSetting.BuildLanguage lang;
    public bool isDevelopment;
    public bool waitForUpdate = true;
    public bool waitForBuild = true;

    public AutoBuild(iBuildSetting.BuildLanguage lang,
                 bool isDevelopment,
                 bool autoBuild)
    {
        this.lang = lang;
        this.isDevelopment = isDevelopment;
        // The autoBuild argument is stored as waitForBuild, while waitForUpdate keeps its default
        // of true.
        this.waitForBuild = autoBuild;
    }


    /// <summary>
    /// Mutates the passed setting in place and returns that same instance.
    /// </summary>
    public iBuildSetting GetSetting(iBuildSetting setting)
    {
        setting.buildLanguage = lang;
        setting.buildServer   = iBuildSetting.BuildServer.PRODUCTION;
        setting.isTutorial    = true;
        setting.isRestore     = true;
        setting.isDebugConsole= isDevelopment;
        setting.isDevelopmentBuild    = isDevelopment;

        setting.isGCM       = false;
        setting.isMyCard    = false;
        setting.isMobage    = false;
        setting.isLine      = false;
        return setting;
    }
}

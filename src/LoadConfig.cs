/*
 * Reads four on/off flags from config.xml in the streaming assets and wraps them in an immutable
 * ConfigVar. ReadConfigFile loads the file text and parses it, and readXML reads each child of the
 * configuration root. A missing file or element throws rather than falling back to defaults.
 */
using System.IO;
using System.Xml;
using UnityEngine;

public class ConfigVar
{
    bool realControls = false;
    bool deleteHSButton = false;
    bool exitButton = false;
    bool fpsCount = false;

    /// <summary>
    /// Argument order is realControls, delete, exit, fps, which readXML matches.
    /// </summary>
    public ConfigVar(bool rc, bool db, bool eb, bool fps)
    {
        realControls = rc;
        deleteHSButton = db;
        exitButton = eb;
        fpsCount = fps;
    }

    public bool RealControls
    {
        get
        {
            return realControls;
        }
    }

    public bool DeleteButton
    {
        get
        {
            return deleteHSButton;
        }
    }

    public bool ExitButton
    {
        get
        {
            return exitButton;
        }
    }

    public bool Fps
    {
        get
        {
            return fpsCount;
        }
    }
}


public static class LoadConfig
{
    /// <summary>
    /// Holds the raw file text from the last read.
    /// </summary>
    private static string result;
    private static string fullPath = Application.streamingAssetsPath + "/Config/config.xml";

    public static ConfigVar ReadConfigFile()
    {
        XmlDocument xmlDoc = new XmlDocument();
        // With no resolver, the parser fetches no external DTDs or entities.
        xmlDoc.XmlResolver = null;
        result = File.ReadAllText(fullPath);
        xmlDoc.LoadXml(result);

        return readXML(xmlDoc);
    }

    private static ConfigVar readXML(XmlDocument xmlDoc)
    {
        XmlNode configInfoTag = xmlDoc.SelectSingleNode("/configuration");

        // Each flag is true only for the exact text "true"; "True", " true" or an empty element
        // all give false.
        bool realCont, exitBut, deleteBut, fpsCounter;

        // Build motion <real-controls>
        if (configInfoTag.SelectSingleNode("real-controls").InnerText == "true")
        {
            realCont = true;
        } else
        {
            realCont = false;
        }

        // Build delete button <delete-hs>
        if (configInfoTag.SelectSingleNode("delete-hs").InnerText == "true")
        {
            deleteBut = true;
        } else
        {
            deleteBut = false;
        }

        // Build exit button <exit-button>
        if (configInfoTag.SelectSingleNode("exit-button").InnerText == "true")
        {
            exitBut = true;
        } else
        {
            exitBut = false;
        }

        // Build fps counter <fps-counter>
        if (configInfoTag.SelectSingleNode("fps-counter").InnerText == "true")
        {
            fpsCounter = true;
        } else
        {
            fpsCounter = false;
        }

        return new ConfigVar(realCont, deleteBut, exitBut, fpsCounter);
    }      
}

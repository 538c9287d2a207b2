/*
 * Prints game log messages to the Godot output as colored rich text, tagged by log group and
 * severity. Groups can be muted through a lookup table, and warnings and errors are also pushed to
 * the engine's warning and error reporting. Callers reach the logger through the static Instance,
 * which stays null until a node of this type has run _Ready.
 */
using Godot;
using System.Collections.Generic;

public partial class DebugLogSystem : Node
{
	public static DebugLogSystem Instance { get; private set; } = null;

	public enum LogGroup
	{
		GENERIC = 0,
		DEBUG = 1,
		GAMEPLAY = 2,
		DIALOGUE = 3,
		COMBAT = 4,
		CALLSTACK = 5,
		UI = 6
	}

	/// <summary>
	/// Each group maps to a color name used inside [color=] tags and a print flag. A false flag
	/// drops that group's messages unless forcePrint is set, so CALLSTACK is silent by default. A
	/// group missing from this table makes Log throw KeyNotFoundException, so each new enum member
	/// needs an entry.
	/// </summary>
	private Dictionary<LogGroup, (string, bool)> logGroupConfigLUT = new Dictionary<LogGroup, (string, bool)>()
	{
		{LogGroup.GENERIC, ("GRAY", true)},
		{LogGroup.DEBUG, ("GREENYELLOW", true)},
		{LogGroup.GAMEPLAY, ("ORANGERED", true)},
		{LogGroup.DIALOGUE, ("SKYBLUE", true)},
		{LogGroup.COMBAT, ("BEIGE", true)},
		{LogGroup.CALLSTACK, ("MAGENTA", false)},
		{LogGroup.UI, ("LIME", true)},
	};

	public enum LogSeverity
	{
		LOG = 0,
		WARNING = 1,
		ERROR = 2
	}

	public override void _Ready()
	{
		// Only the first node to reach _Ready claims the singleton, and later ones leave it
		// unchanged.
		if (Instance == null)
		{
			Instance = this;
		}
	}

	public void Log(string message,
		LogGroup logGroup = LogGroup.GENERIC,
		LogSeverity logSeverity = LogSeverity.LOG,
		bool forcePrint = false)
	{
		// sets and exits log early if desired
		if (!logGroupConfigLUT[logGroup].Item2
			&& !forcePrint)
		{
			return;
		}

		// sets color group log style
		string logGroupUserColor = logGroupConfigLUT[logGroup].Item1;

		// setup
		string logMessage,
			logMessageErrorWarning;

		// default log color
		string messageColor = "[color=GRAY]Log - [/color]";

		string forcedLog = forcePrint ? "FORCED LOG!! | " : "";

		// if warning or error, set log color
		if (logSeverity != LogSeverity.LOG)
		{
			// For example, WARNING yields "[color=YELLOW]WARNING![/color] - ", taking the label
			// from the enum name.
			messageColor = $"[color={(logSeverity == LogSeverity.WARNING ? "YELLOW" : "RED")}]{logSeverity}![/color] - ";
		}
		logMessage = $"{forcedLog}{messageColor}[color={logGroupUserColor}]{logGroup}[/color]: {message}";

		// A copy of the message without color tags, for the engine's warning and error lists.
		logMessageErrorWarning = $"{logSeverity}! - {logGroup}: {message}";

		// Every severity prints the rich line, and warnings and errors also push the plain copy.
		switch (logSeverity)
		{
			case LogSeverity.LOG:
				GD.PrintRich(logMessage); // rich text to supplement log group info colors
				break;
			case LogSeverity.WARNING:
				GD.PrintRich(logMessage);
				GD.PushWarning(logMessageErrorWarning);
				break;
			case LogSeverity.ERROR:
				GD.PrintRich(logMessage);
				GD.PushError(logMessageErrorWarning);
				break;
			default:
				GD.PrintRich(logMessage);
				break;
		}
	}

	/// <summary>
	/// Logs one sample for several groups and severities. The DEBUG sample is forced, so it prints
	/// even if that group is muted.
	/// </summary>
	private void Test_Logs()
	{
		Instance.Log("I am a generic log", LogGroup.GENERIC, LogSeverity.LOG);
		Instance.Log("I am a debug log", LogGroup.DEBUG, LogSeverity.LOG, true);
		Instance.Log("I am a gameplay log", LogGroup.GAMEPLAY, LogSeverity.LOG);
		Instance.Log("I am a dialogue log", LogGroup.DIALOGUE, LogSeverity.LOG);
		Instance.Log("I am a WARNING log", LogGroup.GENERIC, LogSeverity.WARNING);
		Instance.Log("I am an ERROR log", LogGroup.GENERIC, LogSeverity.ERROR);
	}
}

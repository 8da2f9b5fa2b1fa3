/*
 * Describes one scheduler entry: a schedule mode (weekly days and hours, one specified time, or a
 * minute interval), the operating action to run, and optional config names. Enum-typed and
 * TimeSpan members are excluded from XML and exposed through string or XmlTimeSpan surrogate
 * properties. ToString builds a Polish multi-line description, HasDayOfWeek maps System.DayOfWeek
 * onto the flag enum, and GetCmdLineArgs turns the action's text into slash-prefixed words.
 */
using LorbeTor;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace SubSync2.Scheduler
{
	public class ScheduledTask
	{
		/// <summary>
		/// Names of the scheduler grid's columns: the task's description and the task itself.
		/// </summary>
		public const string GRID_COLUMN_DESCRIPTION = "description";
		public const string GRID_COLUMN_TASK = "task";

		#region Mode
		public enum ScheduleType
		{
			Harmonogram = 0,
			Określona_godzina = 1,
			Interwał = 2
		}
		public ScheduleType scheduleType { get; set; }
		#endregion Mode

		#region Interval
		public int? interval { get; set; }
		#endregion Interval

		#region Configs
		public string[] onlySpecifiedConfigs { get; set; }
		#endregion Configs

		#region DaysOfWeek
		/// <summary>
		/// Each day has its own bit, so any set of days fits in one value; all seven together make
		/// 127.
		/// </summary>
		[Flags]
		public enum DaysOfWeek
		{
			Poniedziałek = 1 << 0,
			Wtorek = 1 << 1,
			Środa = 1 << 2,
			Czwartek = 1 << 3,
			Piątek = 1 << 4,
			Sobota = 1 << 5,
			Niedziela = 1 << 6
		}

		[XmlIgnore]
		public DaysOfWeek daysOfWeek { get; set; }
		/// <summary>
		/// Written as the enum's text, e.g. Wtorek with Piątek gives "Wtorek, Piątek", and no days
		/// gives "0"; Enum.Parse reads both forms back and throws on unknown names or null.
		/// </summary>
		[XmlElement("daysOfWeek")]
		public string daysOfWeekAsString
		{
			get
			{
				return daysOfWeek.ToString();
			}
			set
			{
				daysOfWeek = (DaysOfWeek)Enum.Parse(typeof(DaysOfWeek), value);
			}
		}
		#endregion DaysOfWeek

		#region TimeSpans
		/// <summary>
		/// XML surrogate that stores a TimeSpan as whole milliseconds in the element text.
		/// </summary>
		public class XmlTimeSpan 
		{
			public XmlTimeSpan() { }
			public XmlTimeSpan(TimeSpan source) 
			{
				ticks = source;
			}

			private const long TicksPerMillisecond = 10000;
			private TimeSpan ticks = TimeSpan.Zero;

			[XmlText]
			public long Default
			{
				// Integer division truncates anything below a millisecond. For example, 08:30 is
				// 306,000,000,000 ticks and is written as 30,600,000.
				get { return ticks.Ticks / TicksPerMillisecond; }
				set { ticks = new TimeSpan(value * TicksPerMillisecond); }
			}

			public static implicit operator TimeSpan?(XmlTimeSpan o) 
			{ 
				return o != null ? o.ticks : (TimeSpan?)null; 
			}

			public static implicit operator XmlTimeSpan(TimeSpan? o) 
			{ 
				return o != null ? new XmlTimeSpan(o.Value) : null; 
			}

			public static implicit operator TimeSpan(XmlTimeSpan o) 
			{ 
				return o != null ? o.ticks : default(TimeSpan); 
			}

			/// <summary>
			/// A zero TimeSpan becomes null rather than an instance holding zero; converting null
			/// back yields zero.
			/// </summary>
			public static implicit operator XmlTimeSpan(TimeSpan o) 
			{ 
				return o == default(TimeSpan) ? null : new XmlTimeSpan(o); 
			}
		}
		[XmlIgnore]
		public TimeSpan[] hours {get; set; }
		[XmlArray("hours")]
		[JsonIgnore]
		public XmlTimeSpan[] hoursAsXml
		{
			// The getter uses the constructor, so 00:00 is written as 0 rather than dropped. The
			// setter converts back through the TimeSpan operator, where a null element becomes
			// zero.
			get { return hours == null ? null : hours.Select(i => new XmlTimeSpan(i)).ToArray(); }
			set { hours = value == null ? null : value.Select(i => (TimeSpan)i).ToArray(); }
		}

		/// <summary>
		/// Never returns null: a task with no stored hours gives an empty array.
		/// </summary>
		public TimeSpan[] GetHours()
		{
			return hours ?? new TimeSpan[] { };
		}
		/// <summary>
		/// Sorts the times and formats each as hh:mm before joining them. An empty sequence returns
		/// the empty argument instead, and a null sequence throws at Any.
		/// </summary>
		public static string TimeSpansAsString(IEnumerable<TimeSpan> time_spans, string empty = "")
		{
			if (time_spans.Any())
			{
				return time_spans.OrderBy(i => i).Select(i => i.ToString(@"hh\:mm")).UIFriendlyJoin();
			}
			else return empty;
		}
		#endregion TimeSpans

		#region OperatingActions

		[XmlIgnore]
		public StartupConditionsData.OperatingMode aciton { get; set; }
		/// <summary>
		/// Same text surrogate as daysOfWeek: the action is stored by its enum text and parsed
		/// back.
		/// </summary>
		[XmlElement("aciton")]
		public string acitonAsString
		{
			get
			{
				return aciton.ToString();
			}
			set
			{
				aciton = (StartupConditionsData.OperatingMode)Enum.Parse(typeof(StartupConditionsData.OperatingMode), value);
			}
		}
		#endregion OperatingActions

		#region SpecifiedTime

		public DateTime specifiedTime { get; set; }

		#endregion SpecifiedTime

		/// <summary>
		/// New tasks start as weekly schedules with no days selected, null hours and the
		/// StanyMagazynowe action.
		/// </summary>
		public ScheduledTask()
		{
			scheduleType = ScheduleType.Harmonogram;
			aciton = StartupConditionsData.OperatingMode.StanyMagazynowe;
		}

		public override string ToString()
		{
			// Underscores in the action's name become spaces for display.
			string ret = aciton.ToString().Replace('_', ' ');
			if (scheduleType == ScheduleType.Harmonogram)
			{
				ret += "\nw dniach ";
				// Appends every named day whose bit is set, each followed by a comma and a space.
				foreach (DaysOfWeek item in Enum.GetValues(daysOfWeek.GetType()))
				{
					if (daysOfWeek.HasFlag(item))
					{
						ret += string.Format("{0}, ", item.ToString());
					}
				}
				// When no hours are stored, the placeholder text appears instead.
				ret += string.Format("\no godzinach {0}", TimeSpansAsString(GetHours(), "-- nie wybrano --"));
			}
			else if (scheduleType == ScheduleType.Określona_godzina)
			{
				ret += string.Format("\no godzinie {0}", specifiedTime.ToString("HH:mm"));
			}
			else if (scheduleType == ScheduleType.Interwał)
			{
				ret += string.Format("\nco {0} minut", interval);
			}

			if (onlySpecifiedConfigs != null && onlySpecifiedConfigs.Any())
			{
				ret += "\nz konfiguracjami '" + string.Join(", ", onlySpecifiedConfigs);  
			}
			return ret;
		}

		/// <summary>
		/// System.DayOfWeek numbers Sunday as 0, while the flag enum starts at Monday, so the
		/// values can't be cast directly; Sunday checks bit 64.
		/// </summary>
		public bool HasDayOfWeek(DayOfWeek day)
		{
			if (day == DayOfWeek.Monday) return daysOfWeek.HasFlag(DaysOfWeek.Poniedziałek);
			else if (day == DayOfWeek.Tuesday) return daysOfWeek.HasFlag(DaysOfWeek.Wtorek);
			else if (day == DayOfWeek.Wednesday) return daysOfWeek.HasFlag(DaysOfWeek.Środa);
			else if (day == DayOfWeek.Thursday) return daysOfWeek.HasFlag(DaysOfWeek.Czwartek);
			else if (day == DayOfWeek.Friday) return daysOfWeek.HasFlag(DaysOfWeek.Piątek);
			else if (day == DayOfWeek.Saturday) return daysOfWeek.HasFlag(DaysOfWeek.Sobota);
			else if (day == DayOfWeek.Sunday) return daysOfWeek.HasFlag(DaysOfWeek.Niedziela);
			else return false;
		}

		public string GetCmdLineArgs()
		{
			string ret = string.Empty;
			// Each non-empty space-separated word of the action's text gets a slash prefix, and
			// the words are rejoined with single spaces. If no words remain, the method throws
			// rather than return an empty argument string.
			IEnumerable<string> words = aciton.ToString().Split(' ').Where(i => !string.IsNullOrEmpty(i));
			ret = string.Join(" ", words.Select(i => string.Format("/{0}", i)));
			if (ret == string.Empty) 
			{
				throw new Exception("Nie wykryto triggerów");
			}
			return ret;
		}
	}
}

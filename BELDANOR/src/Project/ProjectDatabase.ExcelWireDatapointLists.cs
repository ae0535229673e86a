/*
 * Builds the rows for Excel wire lists and datapoint lists from the components found under a
 * project item. GetWireList makes one ExcelWireList row per component wire and fills
 * component-level data into the first row of each component. It then numbers systems and rewrites
 * GUID start points into readable text. Last it sorts the rows and either filters them or inserts
 * blank separator rows, using Excel_SortWireList, Excel_FilterWireList and Excel_SpaceWireList in
 * that order. GetDatapointList follows the same pattern with one row per datapoint.
 */
using Newtonsoft.Json;
using BELDANOR.Enums;
using BELDANOR.Helper;
using BELDANOR.Project.Excel;
using BELDANOR.References;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text.Json;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace BELDANOR.Project
{
	public partial class ProjectDatabase : Page, BELDANOR.DragDrop.IDropTarget, INotifyPropertyChanged
	{
		/// <summary>
		/// Template supplies DisplayStartpoint and the FilterA/FilterB settings. A component
		/// without wires contributes no rows at all, so its articles and datapoint counts do not
		/// appear in this list.
		/// </summary>
		private List<ExcelWireList> GetWireList(IItem ItemToSearch, ExcelWireList Template)
		{
			ObservableCollection<RefComponent> componentList = new ObservableCollection<RefComponent>();
			GetComponents(ItemToSearch, componentList);
			List<RefWire> allWires = componentList.SelectMany(component => component.ComponentWires)
												  .Select(wire => wire).ToList();
			List<RefPort> allPorts = componentList.SelectMany(component => component.ComponentPorts)
												  .Select(port => port).ToList();
			// Ports are grouped by PortUids before ToDictionary so a repeated port id cannot
			// throw; the first port with a given id wins. Keys are strings, which is why the
			// datapoint lookup below converts DatapointUid with ToString.
			var portDictionary = componentList.SelectMany(component => component.ComponentPorts)
										   .GroupBy(port => port.PortUids) 
										   .ToDictionary(g => g.Key, g => g.First());
			List<ExcelWireList> tempList = new List<ExcelWireList>();
			foreach (RefComponent component in componentList)
			{
				bool isFirstWire = true;
				foreach (RefWire wire in component.ComponentWires)
				{
					ExcelWireList wireList = new ExcelWireList();
					wireList.InputRefComponent(component);
					wireList.InputRefWire(wire);
					tempList.Add(wireList);
					// Only the first wire row of each component receives the article names, port
					// matches and datapoint counts. Later rows of the same component keep just
					// what InputRefComponent and InputRefWire set.
					if (isFirstWire)
					{
						// Non-empty article names are joined with " | ", so names "A", "" and "B"
						// become "A | B".
						foreach (RefArticle article in component.ComponentArticles)
						{
							if (article.ArticleName.Length > 0)
							{
								if (wireList.ArticleName.Length > 0)
								{
									wireList.ArticleName += " | " + article.ArticleName;
								}
								else
								{
									wireList.ArticleName = article.ArticleName;
								}
							}
						}
						foreach (RefArticle article in component.ComponentAdditionalArticles)
						{
							if (article.ArticleName.Length > 0)
							{
								if (wireList.AdditionalName.Length > 0)
								{
									wireList.AdditionalName += " | " + article.ArticleName;
								}
								else
								{
									wireList.AdditionalName = article.ArticleName;
								}
							}
						}
						foreach (RefDatapoint datapoint in component.ComponentDatapoints)
						{
							if (portDictionary.TryGetValue(datapoint.DatapointUid.ToString(), out RefPort matchingPort))
							{
								wireList.InputRefMatching(datapoint, matchingPort);
							}
						}
						// All five keys must be preset in both dictionaries, because
						// targetCount[typeKey]++ below would throw KeyNotFoundException on a
						// missing key.
						Dictionary<string, int> hardwareCountByType = new Dictionary<string, int>
						{
							{ "ai", 0 },
							{ "ao", 0 },
							{ "bi", 0 },
							{ "bo", 0 },
							{ "else", 0 }
						};
						Dictionary<string, int> softwareCountByType = new Dictionary<string, int>
						{
							{ "ai", 0 },
							{ "ao", 0 },
							{ "bi", 0 },
							{ "bo", 0 },
							{ "else", 0 }
						};
						foreach (RefDatapoint datapoint in component.ComponentDatapoints)
						{
							// A datapoint whose protocol name has no entry in the cached Dpcom
							// list is skipped and counted in neither dictionary.
							DpcomReference datapointCommunication = BELDANOR.Cache.G_CacheResources.G.xItemResourceDpcom.Dpcoms.FirstOrDefault(x => x.Name == datapoint.DatapointProtocol);
							if (datapointCommunication != null)
							{
								// A null type counts as "else", and lowercasing lets "AI" count as
								// "ai". Any other value, such as "mv", also falls into "else".
								string typeKey = datapoint.DatapointType?.ToLower() ?? "else";
								if (!new[] { "ai", "ao", "bi", "bo" }.Contains(typeKey))
								{
									typeKey = "else";
								}
								// The Dpcom entry's Type decides the bucket: software goes to
								// softwareCountByType, every other type to hardwareCountByType.
								var targetCount = (datapointCommunication.Type == DatapointCommunicationType.software)
									? softwareCountByType
									: hardwareCountByType;
								targetCount[typeKey]++;
							}
						}
						// Only non-zero counts are written, so a zero leaves the field at the
						// value the row already holds instead of "0".
						if (hardwareCountByType["bo"] > 0)
						{
							wireList.CountHardwareBo = hardwareCountByType["bo"].ToString();
						}
						if (hardwareCountByType["bi"] > 0)
						{
							wireList.CountHardwareBi = hardwareCountByType["bi"].ToString();
						}
						if (hardwareCountByType["ao"] > 0)
						{
							wireList.CountHardwareAo = hardwareCountByType["ao"].ToString();
						}
						if (hardwareCountByType["ai"] > 0)
						{
							wireList.CountHardwareAi = hardwareCountByType["ai"].ToString();
						}
						if (hardwareCountByType["else"] > 0)
						{
							wireList.CountHardwareElse = hardwareCountByType["else"].ToString();
						}
						if (softwareCountByType["bo"] > 0)
						{
							wireList.CountSoftwareBo = softwareCountByType["bo"].ToString();
						}
						if (softwareCountByType["bi"] > 0)
						{
							wireList.CountSoftwareBi = softwareCountByType["bi"].ToString();
						}
						if (softwareCountByType["ao"] > 0)
						{
							wireList.CountSoftwareAo = softwareCountByType["ao"].ToString();
						}
						if (softwareCountByType["ai"] > 0)
						{
							wireList.CountSoftwareAi = softwareCountByType["ai"].ToString();
						}
						if (softwareCountByType["else"] > 0)
						{
							wireList.CountSoftwareElse = softwareCountByType["else"].ToString();
						}
						isFirstWire = false;
					}
				}
			}
			// Each distinct SystemGeneratedKey gets a 1-based number in first-seen order. Rows
			// keyed A, B, A, C get the sequences 1, 2, 1, 3.
			Dictionary<string, int> keyMapping = new Dictionary<string, int>();
			int counter = 0;
			foreach (var item in tempList)
			{
				string generatedKey = item.SystemGeneratedKey;
				if (!keyMapping.ContainsKey(generatedKey))
				{
					counter++;
					keyMapping[generatedKey] = counter;
				}
				item.SystemSequence = keyMapping[generatedKey].ToString();
			}
			var wireDictionary = allWires.GroupBy(w => w.WireUid).ToDictionary(g => g.Key, g => g.First());
            var componentDictionary = componentList.GroupBy(c => c.ComponentUid).ToDictionary(g => g.Key, g => g.First());
            foreach (var item in tempList)
			{
				// A zero power or current of "0.00" is blanked so empty cells appear instead of
				// zeros.
				if (item.WirePower == "0.00")
				{
					item.WirePower = "";
				}
				if (item.WireCurrent == "0.00")
				{
					item.WireCurrent = "";
				}
				// A start point holding a GUID is looked up first among the wires and then among
				// the components. If an id exists in both, the wire branch wins.
				if (IsGuid(item.WireStart))
				{
					var guidKey = Guid.Parse(item.WireStart);
					if (wireDictionary.TryGetValue(guidKey, out var matchedWire))
					{
						// DisplayStartpoint picks the text shown; any value not listed falls to
						// the default of key, newline and label.
						switch (Template.DisplayStartpoint)
						{
							case "WireGeneratedKey":
								item.WireStart = matchedWire.WireGeneratedKey;
								break;
							case "WireKeyCounter":
								item.WireStart = matchedWire.WireKey + matchedWire.WireCounter;
								break;
							case "ComponentGeneratedKey":
								item.WireStart = matchedWire.Component.ComponentGeneratedKey;
								break;
							case "ComponentGeneratedLabel":
								item.WireStart = matchedWire.Component.ComponentGeneratedLabel;
								break;
							case "ComponentGeneratedKey\nComponentGeneratedLabel":
							default:
								item.WireStart = matchedWire.Component.ComponentGeneratedKey + "\n" + matchedWire.Component.ComponentGeneratedLabel;
								break;
						}
					}
					else if (componentDictionary.TryGetValue(guidKey, out var matchedComponent))
					{
						// The wire-only modes WireGeneratedKey and WireKeyCounter are not listed
						// here, so for a component match they fall to the default of key, newline
						// and label.
						switch (Template.DisplayStartpoint)
						{
							case "ComponentGeneratedKey":
								item.WireStart = matchedComponent.ComponentGeneratedKey;
								break;
							case "ComponentGeneratedLabel":
								item.WireStart = matchedComponent.ComponentGeneratedLabel;
								break;
							case "ComponentGeneratedKey\nComponentGeneratedLabel":
							default:
								item.WireStart = matchedComponent.ComponentGeneratedKey + "\n" + matchedComponent.ComponentGeneratedLabel;
								break;
						}
					}
                    else
                    {
                        // "!!!!" marks a GUID that matched neither a wire nor a component within
                        // the components collected for this list.
                        item.WireStart = "!!!!";
                    }
                }
				else if (item.WireStart == "?" && IsGuid(item.WireUid))
				{
                    var wire = Guid.Parse(item.WireUid);
					if (wireDictionary.TryGetValue(wire, out var matchedWire))
					{
						item.WireStart = matchedWire.Component.pageReference.WireStart;
					}
				}
			}
			// Both branches sort first. Blank separator rows are added only when no filter column
			// is set, so filtered output has no spacing rows.
			if (!string.IsNullOrEmpty(Template.FilterA) || !string.IsNullOrEmpty(Template.FilterB)) 
			{
				tempList = Excel_SortWireList(tempList);
				tempList = Excel_FilterWireList(Template, tempList);
			}
			else
			{
				tempList = Excel_SortWireList(tempList);
                tempList = Excel_SpaceWireList(tempList);
            }
			return tempList;
		}

		public List<ExcelWireList> Excel_SortWireList(List<ExcelWireList> wires)
		{
			// Digit runs become ints and other pieces stay strings, so the parts passed to
			// EnumerableComparer mix both types.
			Func<string, object> convert = str => int.TryParse(str, out int number) ? number : str;

			// Spaces are removed, and the capturing group keeps the digits in the split result.
			// "AS 10" becomes "AS10" and then ["AS", 10, ""]. A null AspGeneratedKey or
			// WireGeneratedKey would throw NullReferenceException at Replace.
			var phM = wires.Where(x => x.PageType != "System" && x.PageType != "Room")
						   .OrderBy(str => Regex.Split(str.AspGeneratedKey.Replace(" ", ""), @"([0-9]+)").Select(convert), new EnumerableComparer<object>())
						   .ThenBy(str => Regex.Split(str.WireGeneratedKey.Replace(" ", ""), @"([0-9]+)").Select(convert), new EnumerableComparer<object>());
			var phS = wires.Where(x => x.PageType == "System")
						   .OrderBy(str => Regex.Split(str.AspGeneratedKey.Replace(" ", ""), @"([0-9]+)").Select(convert), new EnumerableComparer<object>())
						   .ThenBy(str => Regex.Split(str.WireGeneratedKey.Replace(" ", ""), @"([0-9]+)").Select(convert), new EnumerableComparer<object>());
			// Room rows are ordered by system sequence, then WireKey and WireCounter, instead of
			// by WireGeneratedKey.
			var phA = wires.Where(x => x.PageType == "Room")
						   .OrderBy(str => Regex.Split(str.AspGeneratedKey.Replace(" ", ""), @"([0-9]+)").Select(convert), new EnumerableComparer<object>())
						   .ThenBy(x => x.SystemSequence)
						   .ThenBy(str => Regex.Split(str.WireKey.Replace(" ", ""), @"([0-9]+)").Select(convert), new EnumerableComparer<object>())
						   .ThenBy(str => Regex.Split(str.WireCounter.Replace(" ", ""), @"([0-9]+)").Select(convert), new EnumerableComparer<object>());
			// The output lists the other page types first, then System pages, then Room pages. A
			// row with a null PageType lands in the first group.
			wires = phM.ToList();
			wires.AddRange(phS.ToList());
			wires.AddRange(phA.ToList());
			return wires;
		}

        public static List<ExcelWireList> Excel_FilterWireList(ExcelWireList Template, List<ExcelWireList> Rows)
        {
            // Filter values are ';'-separated and empty entries are dropped, so "A;;B;" yields "A"
            // and "B".
            string[] filterValuesA = Template.FilterValueA.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            string[] filterValuesB = Template.FilterValueB.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            if (filterValuesA.Length == 0 && filterValuesB.Length == 0)
            {
                return Rows;
            }
            PropertyInfo propertyA = null;
            if (filterValuesA.Length > 0)
            {
                // Properties of ExcelWireList are found by name. An unknown name returns null, so
                // its value reads as "" and only "°" can match it.
                propertyA = typeof(ExcelWireList).GetProperty(Template.FilterA, BindingFlags.Public | BindingFlags.Instance);
            }
            PropertyInfo propertyB = null;
            if (filterValuesB.Length > 0)
            {
                propertyB = typeof(ExcelWireList).GetProperty(Template.FilterB, BindingFlags.Public | BindingFlags.Instance);
            }
            return Rows.Where(line =>
            {
                string valueA = propertyA?.GetValue(line)?.ToString() ?? string.Empty;
                string valueB = propertyB?.GetValue(line)?.ToString() ?? string.Empty;
                // A side without filter values always matches; otherwise the value must equal one
                // entry ignoring case, or be empty when the entry is "°". With FilterValueA
                // "as1;°", rows whose property is "AS1" or empty are kept. Both sides must match.
                bool matchA = filterValuesA.Length == 0 || filterValuesA.Any(fv => (fv == "°" && string.IsNullOrEmpty(valueA)) || fv.Equals(valueA, StringComparison.OrdinalIgnoreCase));
                bool matchB = filterValuesB.Length == 0 || filterValuesB.Any(fv => (fv == "°" && string.IsNullOrEmpty(valueB)) || fv.Equals(valueB, StringComparison.OrdinalIgnoreCase));
                return matchA && matchB;
            }).ToList();
        }
        public List<ExcelWireList> Excel_SpaceWireList(List<ExcelWireList> wires)
        {
            List<ExcelWireList> tempList = new List<ExcelWireList>();
            for (int i = 0; i < wires.Count; i++)
            {
                if (i > 0)
                {
                    // A blank row is inserted wherever SystemGeneratedKey changes between
                    // neighbours, never before the first row. Keys A, A, B give A, A, blank, B.
                    if (wires[i].SystemGeneratedKey != wires[i - 1].SystemGeneratedKey)
                    {
                        ExcelWireList wireList = new ExcelWireList();
                        tempList.Add(wireList);
                    }
                }
                tempList.Add(wires[i]);
            }
            return tempList;
        }
        /// <summary>
        /// This method builds one ExcelDatapointList row per component datapoint, and a component
        /// without datapoints yields no rows.
        /// </summary>
        private List<ExcelDatapointList> GetDatapointList(IItem ItemToSearch, ExcelDatapointList Template)
		{
			ObservableCollection<RefComponent> componentList = new ObservableCollection<RefComponent>();
			GetComponents(ItemToSearch, componentList);
			List<RefDatapoint> datapoints = componentList.SelectMany(component => component.ComponentDatapoints)
						.Select(datapoint => datapoint).ToList();
			List<RefWire> wires = componentList.SelectMany(component => component.ComponentWires)
												  .Select(wire => wire).ToList();
			List<RefPort> allPorts = componentList.SelectMany(component => component.ComponentPorts)
												  .Select(port => port).ToList();
			List<ExcelDatapointList> tempList = new List<ExcelDatapointList>();
			foreach (RefComponent component in componentList)
			{
				bool isFirstWire = true;
				foreach (RefDatapoint datapoint in component.ComponentDatapoints)
				{
					ExcelDatapointList datapointList = new ExcelDatapointList();
					datapointList.InputRefComponent(component);
					datapointList.InputRefDatapoint(datapoint);
					tempList.Add(datapointList);
					// Article names go only on the first datapoint row of each component.
					if (isFirstWire)
					{
						foreach (RefArticle article in component.ComponentArticles)
						{
							if (article.ArticleName.Length > 0)
							{
								if (datapointList.ArticleName.Length > 0)
								{
									datapointList.ArticleName += " | " + article.ArticleName;
								}
								else
								{
									datapointList.ArticleName = article.ArticleName;
								}
							}
						}
						foreach (RefArticle article in component.ComponentAdditionalArticles)
						{
							if (article.ArticleName.Length > 0)
							{
								if (datapointList.AdditionalName.Length > 0)
								{
									datapointList.AdditionalName += " | " + article.ArticleName;
								}
								else
								{
									datapointList.AdditionalName = article.ArticleName;
								}
							}
						}
						isFirstWire = false;
					}
					// Each datapoint scans allPorts for a port whose PortUids equals its uid
					// string, and the first such port is attached to its row.
					if (allPorts.Any(x => x.PortUids == datapoint.DatapointUid.ToString()))
					{
						RefPort matchingPort = allPorts.FirstOrDefault(x => x.PortUids == datapoint.DatapointUid.ToString());
						datapointList.InputRefPort(matchingPort);
					}
				}
			}
			// Unlike the wire list, no sorting happens here. Rows keep component and datapoint
			// order unless Excel_FilterDatapointList or Excel_SpaceDatapointList changes it.
			if (!string.IsNullOrEmpty(Template.FilterA) || !string.IsNullOrEmpty(Template.FilterB)) 
			{
				tempList = Excel_FilterDatapointList(Template, tempList);
			}
            else
            {
				tempList = Excel_SpaceDatapointList(tempList);
            }
            return tempList;
		}


	}

}

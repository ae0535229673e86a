/*
 * Builds one or more function-list sheets under a project tree node from an ordered list of
 * datapoints. Each sheet is a new Project with its own GUID, and its XML is copied from the FL2005
 * template, filled in and saved back under that GUID. Template textboxes are gathered by a
 * Description containing "Evaluation" and matched by Name. Every filled box has its Name blanked,
 * so the next lookup of that name lands on the next row. The first sheet takes 24 datapoints; each
 * later sheet opens with a carry-over row of running totals and takes 23 more.
 */
using Microsoft.Win32;
using Path = System.IO.Path;

namespace BELDANOR.Classes
{
	#region namespaces
	using BELDANOR.Windows;
	using Spire.Xls;
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Linq;
	using System.Xml.Linq;

	#endregion namespaces

	public partial class IF_FUNCTIONLIST
	{
		/// <summary>
		/// Takes the parent tree node and the ordered datapoints and adds one child TreeNodeProject
		/// per generated sheet, in sheet order. It returns nothing, so callers see the result only
		/// in Node.Children and in the XML files written under G_ProjectCache.G.Path +
		/// "\XFilesProject". FL_Datapoints is read by index and never changed. The XFilesProject
		/// folder must already exist, because File.Copy does not create folders. The FL2005
		/// template must exist on the server resource path or the local one, or the copy throws.
		/// </summary>
		public void InsertFLProjectAsp05(TreeNodeProject Node, List<DatapointFL05> FL_Datapoints)
		{
			#region Variables

			// Starts at 1 and rises by one at the end of each sheet, so after the loop it equals
			// SheetCount + 1.
			int FLCounter = 1;
			// Number of sheets to generate, worked out below from the datapoint count before the
			// loop starts. The sheet loop runs exactly this many times, and each iteration
			// creates, fills and saves one sheet.
			int SheetCount = 0;
			// Index of the next datapoint to place. It runs across all sheets and is never reset,
			// so after sheet 1 of a 50-entry list it holds 24, the first index written on sheet 2.
			// It advances only for real data rows, never for the carry-over row. The running
			// number shown in each data row's pointer box is this value plus one.
			int FLDatapointCounter;
			// Despite its name, this is false for the whole of sheet 1 and becomes true at the end
			// of each sheet. It means "the next sheet still needs its carry-over row". The row
			// loop consumes it on the first slot of every later sheet by writing the carry-over
			// and clearing it again.
			bool FirstSheet;
			// Running column totals shared by every sheet. It is created once before the loop and
			// never reset, so each sheet's sum boxes show totals through that sheet's last row.
			// The carry-over row of the following sheet shows those same totals again. Its fields
			// are strings that are parsed, added to and rewritten for each datapoint.
			DatapointFL05 FL_Sum;
			// Set only when the list does not fit on one sheet; it gates the extra-sheet
			// arithmetic below and nothing else reads it.
			bool HasSumSheet = false;

			#endregion Variables

			#region Main

			// A sheet has 24 row slots, and the first sheet spends all 24 on datapoints. Up to 24
			// entries therefore fit on one sheet and need no continuation. With exactly 24 the
			// flag stays false, no residue is computed, and SheetCount ends as 1.
			if (FL_Datapoints.Count() > 24)
			{
				HasSumSheet = true;
			}

			if (HasSumSheet)
			{
				// Entries left over after the first sheet has taken its 24; for example, 50
				// entries leave 26 for later sheets.
				var Residue = FL_Datapoints.Count() - 24;
				// Each later sheet gives its first slot to the carry-over row, which leaves 23
				// slots for datapoints. Integer division rounds down, so a residue of 26 gives 1
				// here before the remainder check adds a partial sheet.
				SheetCount = Residue / 23;
				// Rounds up when a partial sheet is needed. A residue of 26 leaves remainder 3, so
				// SheetCount becomes 2. A residue of 23 leaves remainder 0 and stays at 1. A
				// residue of 1 gives 0, then 1.
				if (Residue % 23 > 0)
				{
					SheetCount++;
				}
			}

			// Adds the first sheet. This gives 1 sheet for 0 to 24 entries, 2 for 25 to 47 and 3
			// for 48 to 70. An empty list still yields one sheet. The count is exact: each later
			// sheet starts with at least one unplaced datapoint, so its carry-over row is always
			// written.
			SheetCount++;

			// Both are set just before the sheet loop. FirstSheet false means sheet 1 gets no
			// carry-over row and starts placing data at slot 0.
			FLDatapointCounter = 0;
			FirstSheet = false;
			// A fresh instance whose value fields are read through int.TryParse. Any initial field
			// value that is not an integer string, including null, therefore counts as 0 the first
			// time a datapoint is added to it.
			FL_Sum = new DatapointFL05();
			// Runs SheetCount times with j counting from 1. Inside the body, j is only compared
			// with 1 to recognise the first sheet.
			for (int j = 1; j < SheetCount + 1; j++)
			{
				// Every sheet gets its own Project record with a fresh GUID, which also names its
				// XML file, so sheets never write to one another's files. ID_P is the empty GUID.
				// Name and Description come from the language converter, and Type and Function are
				// both "SchemaF05". CreatorDate uses DateTime.Now.ToString(), so its text follows
				// the current culture. Creator is the licensed user from G_Settings, and every
				// other field starts empty.
				var ProjectFL = new Project
				{


					ID = Guid.NewGuid().ToString(),
					ID_P = Guid.Empty.ToString(),
					isExpanded = false,
					Level = "0",
					Name = if_languageConverter.ConvertInCode("LANG.IC.FunctionsList"),
					Description = if_languageConverter.ConvertInCode("LANG.IC.FunctionsList") + " +",
					Type = "SchemaF05",
					Format = "",
					Function = "SchemaF05",
					Mark = "",
					Version = "",
					CreatorDate = DateTime.Now.ToString(),
					Creator = G_Settings.G.Lic_User,
					EditorDate = "",
					Editor = "",
					Image1 = "",
					Image2 = "",
					NoPrint = false,
					StartpointWire = "",
					KEY1 = "",
					KEY2 = "",
					KEY3 = "",
					KEY4 = "",
					KEY5 = "",
					R1 = "",
					R2 = "",
					R3 = "",
					R4 = "",
					R5 = "",
					R6 = "",
					R7 = "",
					R8 = "",
					R9 = "",
					R10 = "",
					R11 = "",
					R12 = "",
					R13 = "",
					R14 = "",
					R15 = "",
					R16 = "",
					R17 = "",
					R18 = "",
					R19 = "",
					R20 = "",
					R21 = "",
					R22 = "",
					R23 = "",
					R24 = "",
					R25 = "",
					R26 = "",
					R27 = "",
					R28 = "",
					R29 = "",
					R30 = "",
					RC1 = "",
					RC2 = "",
					RC3 = "",
					RC4 = "",
					RC5 = "",
					RC6 = "",
					RC7 = "",
					RC8 = "",
					RC9 = "",
					RC10 = "",
					RC11 = "",
					RC12 = "",
					RC13 = "",
					RC14 = "",
					RC15 = "",
					RC16 = "",
					RC17 = "",
					RC18 = "",
					RC19 = "",
					RC20 = "",
					RC21 = "",
					RC22 = "",
					RC23 = "",
					RC24 = "",
					RC25 = "",
					RC26 = "",
					RC27 = "",
					RC28 = "",
					RC29 = "",
					RC30 = ""
				};

				// The server copy of the FL2005 template is used when it exists. Otherwise the
				// local resource path is used without a check, so a missing local template makes
				// File.Copy throw before this sheet's tree node is added. This File.Copy overload
				// does not overwrite an existing target, but the target name carries the new GUID,
				// so it is new each time.
				if (System.IO.File.Exists(G_Settings.G.Pfad_ResourcenXServer + "\\System\\Templates\\x_FL\\FL2005.xml"))
				{
					System.IO.File.Copy(G_Settings.G.Pfad_ResourcenXServer + "\\System\\Templates\\x_FL\\FL2005.xml", G_ProjectCache.G.Path + "\\XFilesProject\\" + ProjectFL.ID + ".xml");
				}
				else
				{
					System.IO.File.Copy(G_Settings.G.Pfad_ResourcenXLocal + "\\System\\Templates\\x_FL\\FL2005.xml", G_ProjectCache.G.Path + "\\XFilesProject\\" + ProjectFL.ID + ".xml");
				}

				// The node is attached before the copied file is edited, so the file on disk holds
				// the raw template until the Save at the end of this iteration. If an exception
				// occurs in between, the node stays in the tree pointing at the unedited copy.
				Node.Children.Add(new TreeNodeProject(ProjectFL, Node));

				#region edit xml

				XElement XMLdoc = null;
				// Collects every textbox this sheet may fill. All later lookups search only this
				// list, so a textbox not gathered here is never filled, whatever its Name.
				List<XElement> Evaluation = new List<XElement>();
				// Loads the per-sheet copy, not the shared template, so edits never reach the
				// template file. XElement.Load throws if the file is not well-formed XML, which
				// leaves the node above in place.
				XMLdoc = XElement.Load(G_ProjectCache.G.Path + "\\XFilesProject\\" + ProjectFL.ID + ".xml");

				// Find all textbox elements with a Description containing "Evaluation"
				foreach (var item in XMLdoc.Elements("Textbox"))
				{
					// Only direct Textbox children of the root are scanned here, not Textbox
					// elements nested at other depths.
					var descriptionAttribute = item.Attribute("Description");
					// A textbox without a Description attribute is skipped. The Contains test is
					// ordinal and case-sensitive, so "evaluation" in lower case does not match.
					if (descriptionAttribute != null && descriptionAttribute.Value.Contains("Evaluation"))
					{
						// Top-level boxes are added first, in document order. FirstOrDefault later
						// prefers them over same-named boxes inside Combined elements.
						Evaluation.Add(item);
					}
				}

				// Also search in Combined elements for textboxes
				foreach (var combinedItem in XMLdoc.Elements("Combined"))
				{
					// Only one level of nesting is searched: Textbox elements directly inside a
					// top-level Combined element. Their boxes join the list after all top-level
					// ones, again in document order, so rows are assigned in that combined order.
					foreach (var jtem in combinedItem.Elements("Textbox"))
					{
						var descriptionAttribute = jtem.Attribute("Description");
						if (descriptionAttribute != null && descriptionAttribute.Value.Contains("Evaluation"))
						{
							Evaluation.Add(jtem);
						}
					}
				}


				// This condition holds on every sheet. On the first, j is 1. On later sheets
				// FirstSheet is still true from the end of the previous sheet, because the row
				// loop has not run yet. The header boxes are therefore refreshed for each sheet.
				if (FirstSheet || j == 1)
				{
					// Each lookup reads the Name attribute of every box it passes. Every collected
					// textbox must therefore carry a Name attribute; for one without it, Attribute
					// returns null and the lambda throws NullReferenceException. Name matching is
					// exact and case-sensitive.
					var VDI_System = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_SYSTEM");
					if (VDI_System != null)
					{
						// Blanking Name removes the box from all later lookups. The row loop
						// relies on the same pattern to reuse one name for 24 rows.
						VDI_System.Attribute("Name").Value = "";
						VDI_System.Attribute("Text").Value = "";
					}

					// The system name and description boxes are cleared in the same way as the
					// system box. None of the three system boxes takes anything from a datapoint.
					var VDI_System_Name = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_SYSTEM_NAME");
					if (VDI_System_Name != null)
					{
						VDI_System_Name.Attribute("Name").Value = "";
						VDI_System_Name.Attribute("Text").Value = "";
					}

					var VDI_System_Description = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_SYSTEM_DESCRIPTION");
					if (VDI_System_Description != null)
					{
						VDI_System_Description.Attribute("Name").Value = "";
						VDI_System_Description.Attribute("Text").Value = "";
					}

					// The ASP fields come from the datapoint the sheet will start with. That is
					// index 0 on sheet 1, and for a 50-entry list index 24 on sheet 2 and 47 on
					// sheet 3. The index must be valid: with an empty list and a template holding
					// any of these three boxes, FL_Datapoints[0] throws
					// ArgumentOutOfRangeException.
					var VDI_ASP = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_ASP");
					if (VDI_ASP != null)
					{
						VDI_ASP.Attribute("Name").Value = "";
						VDI_ASP.Attribute("Text").Value = FL_Datapoints[FLDatapointCounter].S_KEY_ASP;
					}

					// Only the text is copied into the ASP boxes. Unlike the data rows, no
					// strikethrough or colours are applied to header boxes.
					var VDI_ASP_NAME = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_ASP_NAME");
					if (VDI_ASP_NAME != null)
					{
						VDI_ASP_NAME.Attribute("Name").Value = "";
						VDI_ASP_NAME.Attribute("Text").Value = FL_Datapoints[FLDatapointCounter].S_KEY_ASP_NAME;
					}

					var VDI_ASP_DESCRIPTION = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_ASP_DESCRIPTION");
					if (VDI_ASP_DESCRIPTION != null)
					{
						VDI_ASP_DESCRIPTION.Attribute("Name").Value = "";
						VDI_ASP_DESCRIPTION.Attribute("Text").Value = FL_Datapoints[FLDatapointCounter].S_KEY_ASP_DESCRIPTION;
					}

				}

				// Walks the 24 row slots of the sheet. No slot number is used for lookup. Each
				// iteration finds the first box still carrying a given name, and because the
				// previous iteration blanked the names it filled, the next row's boxes come up in
				// list order.
				for (int i = 0; i < 24; i++)
				{
					string newTimeString = i.ToString();
					if (newTimeString.Length < 2)
					{
						newTimeString = "0" + newTimeString;
					}

					// Once every datapoint is placed, the remaining slots do nothing, and their
					// boxes keep the template Name and Text. For 50 entries, sheet 3 writes the
					// carry-over at slot 0 and indices 47 to 49 at slots 1 to 3, and leaves slots
					// 4 to 23 untouched.
					if (FLDatapointCounter < FL_Datapoints.Count())
					{
						// Taken only at slot 0 of sheets after the first. This branch does not
						// advance FLDatapointCounter, so the slot holds no data, which is why
						// later sheets hold 23 entries.
						if (FirstSheet)
						{
							// The carry-over row has no running number, so its pointer box is
							// emptied. Blanking its Name still consumes it, so the first data row
							// gets the next pointer box.
							var VDI_Pointer = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_POINTER");
							if (VDI_Pointer != null)
							{
								VDI_Pointer.Attribute("Name").Value = "";
								VDI_Pointer.Attribute("Text").Value = "";
							}

							var VDI_Key = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_KEY");
							if (VDI_Key != null)
							{
								VDI_Key.Attribute("Name").Value = "";
								// The key box carries the localized text for LANG.IC.Transfer to
								// label the row. The label, note and warning boxes of this row are
								// emptied below.
								VDI_Key.Attribute("Text").Value = if_languageConverter.ConvertInCode("LANG.IC.Transfer");
							}
							var VDI_Label = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_LABEL");
							if (VDI_Label != null)
							{
								VDI_Label.Attribute("Name").Value = "";
								VDI_Label.Attribute("Text").Value = "";
							}

							var VDI_Note = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_NOTE");
							if (VDI_Note != null)
							{
								VDI_Note.Attribute("Name").Value = "";
								VDI_Note.Attribute("Text").Value = "";
							}

							var VDI_Warning = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_WARNING");
							if (VDI_Warning != null)
							{
								VDI_Warning.Attribute("Name").Value = "";
								VDI_Warning.Attribute("Text").Value = "";
							}

							var VDI_1_1 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_1_1");
							if (VDI_1_1 != null)
							{
								VDI_1_1.Attribute("Name").Value = "";
								// Carry-over values are the running totals through the previous
								// sheet's last row. If VDI_1_1 across indices 0 to 23 adds up to
								// 40, this box on sheet 2 reads "40". A total of exactly "0" is
								// shown empty. No strikethrough or colours are applied in this
								// row.
								VDI_1_1.Attribute("Text").Value = FL_Sum.VDI_1_1 == "0" ? "" : FL_Sum.VDI_1_1;
							}

							var VDI_1_2 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_1_2");
							if (VDI_1_2 != null)
							{
								VDI_1_2.Attribute("Name").Value = "";
								VDI_1_2.Attribute("Text").Value = FL_Sum.VDI_1_2 == "0" ? "" : FL_Sum.VDI_1_2;
							}

							var VDI_1_3 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_1_3");
							if (VDI_1_3 != null)
							{
								VDI_1_3.Attribute("Name").Value = "";
								VDI_1_3.Attribute("Text").Value = FL_Sum.VDI_1_3 == "0" ? "" : FL_Sum.VDI_1_3;
							}

							var VDI_1_4 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_1_4");
							if (VDI_1_4 != null)
							{
								VDI_1_4.Attribute("Name").Value = "";
								VDI_1_4.Attribute("Text").Value = FL_Sum.VDI_1_4 == "0" ? "" : FL_Sum.VDI_1_4;
							}

							var VDI_1_5 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_1_5");
							if (VDI_1_5 != null)
							{
								VDI_1_5.Attribute("Name").Value = "";
								VDI_1_5.Attribute("Text").Value = FL_Sum.VDI_1_5 == "0" ? "" : FL_Sum.VDI_1_5;
							}

							// Group 2 covers VDI_2_1 to VDI_2_5, five boxes, each filled from the
							// matching FL_Sum field. If the first sheet's VDI_2_3 entries were
							// "1", "0" and "2", sheet 2 shows "3" here.
							var VDI_2_1 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_1");
							if (VDI_2_1 != null)
							{
								VDI_2_1.Attribute("Name").Value = "";
								VDI_2_1.Attribute("Text").Value = FL_Sum.VDI_2_1 == "0" ? "" : FL_Sum.VDI_2_1;
							}

							var VDI_2_2 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_2");
							if (VDI_2_2 != null)
							{
								VDI_2_2.Attribute("Name").Value = "";
								VDI_2_2.Attribute("Text").Value = FL_Sum.VDI_2_2 == "0" ? "" : FL_Sum.VDI_2_2;
							}

							var VDI_2_3 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_3");
							if (VDI_2_3 != null)
							{
								VDI_2_3.Attribute("Name").Value = "";
								VDI_2_3.Attribute("Text").Value = FL_Sum.VDI_2_3 == "0" ? "" : FL_Sum.VDI_2_3;
							}

							var VDI_2_4 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_4");
							if (VDI_2_4 != null)
							{
								VDI_2_4.Attribute("Name").Value = "";
								VDI_2_4.Attribute("Text").Value = FL_Sum.VDI_2_4 == "0" ? "" : FL_Sum.VDI_2_4;
							}

							var VDI_2_5 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_5");
							if (VDI_2_5 != null)
							{
								VDI_2_5.Attribute("Name").Value = "";
								VDI_2_5.Attribute("Text").Value = FL_Sum.VDI_2_5 == "0" ? "" : FL_Sum.VDI_2_5;
							}

							// Group 3 has six boxes, VDI_3_1 to VDI_3_6. If every earlier
							// datapoint left VDI_3_6 empty, its total is "0" and the carry-over
							// box stays blank.
							var VDI_3_1 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_3_1");
							if (VDI_3_1 != null)
							{
								VDI_3_1.Attribute("Name").Value = "";
								VDI_3_1.Attribute("Text").Value = FL_Sum.VDI_3_1 == "0" ? "" : FL_Sum.VDI_3_1;
							}

							var VDI_3_2 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_3_2");
							if (VDI_3_2 != null)
							{
								VDI_3_2.Attribute("Name").Value = "";
								VDI_3_2.Attribute("Text").Value = FL_Sum.VDI_3_2 == "0" ? "" : FL_Sum.VDI_3_2;
							}

							var VDI_3_3 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_3_3");
							if (VDI_3_3 != null)
							{
								VDI_3_3.Attribute("Name").Value = "";
								VDI_3_3.Attribute("Text").Value = FL_Sum.VDI_3_3 == "0" ? "" : FL_Sum.VDI_3_3;
							}

							var VDI_3_4 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_3_4");
							if (VDI_3_4 != null)
							{
								VDI_3_4.Attribute("Name").Value = "";
								VDI_3_4.Attribute("Text").Value = FL_Sum.VDI_3_4 == "0" ? "" : FL_Sum.VDI_3_4;
							}

							var VDI_3_5 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_3_5");
							if (VDI_3_5 != null)
							{
								VDI_3_5.Attribute("Name").Value = "";
								VDI_3_5.Attribute("Text").Value = FL_Sum.VDI_3_5 == "0" ? "" : FL_Sum.VDI_3_5;
							}

							var VDI_3_6 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_3_6");
							if (VDI_3_6 != null)
							{
								VDI_3_6.Attribute("Name").Value = "";
								VDI_3_6.Attribute("Text").Value = FL_Sum.VDI_3_6 == "0" ? "" : FL_Sum.VDI_3_6;
							}

							// Group 4 has five boxes, VDI_4_1 to VDI_4_5, filled from the running
							// totals in the same way.
							var VDI_4_1 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_4_1");
							if (VDI_4_1 != null)
							{
								VDI_4_1.Attribute("Name").Value = "";
								VDI_4_1.Attribute("Text").Value = FL_Sum.VDI_4_1 == "0" ? "" : FL_Sum.VDI_4_1;
							}

							var VDI_4_2 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_4_2");
							if (VDI_4_2 != null)
							{
								VDI_4_2.Attribute("Name").Value = "";
								VDI_4_2.Attribute("Text").Value = FL_Sum.VDI_4_2 == "0" ? "" : FL_Sum.VDI_4_2;
							}

							var VDI_4_3 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_4_3");
							if (VDI_4_3 != null)
							{
								VDI_4_3.Attribute("Name").Value = "";
								VDI_4_3.Attribute("Text").Value = FL_Sum.VDI_4_3 == "0" ? "" : FL_Sum.VDI_4_3;
							}

							var VDI_4_4 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_4_4");
							if (VDI_4_4 != null)
							{
								VDI_4_4.Attribute("Name").Value = "";
								VDI_4_4.Attribute("Text").Value = FL_Sum.VDI_4_4 == "0" ? "" : FL_Sum.VDI_4_4;
							}

							var VDI_4_5 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_4_5");
							if (VDI_4_5 != null)
							{
								VDI_4_5.Attribute("Name").Value = "";
								VDI_4_5.Attribute("Text").Value = FL_Sum.VDI_4_5 == "0" ? "" : FL_Sum.VDI_4_5;
							}

							// Group 5 has eight boxes, VDI_5_1 to VDI_5_8. Their totals include
							// every datapoint on every earlier sheet, not just the one sheet
							// before.
							var VDI_5_1 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_5_1");
							if (VDI_5_1 != null)
							{
								VDI_5_1.Attribute("Name").Value = "";
								VDI_5_1.Attribute("Text").Value = FL_Sum.VDI_5_1 == "0" ? "" : FL_Sum.VDI_5_1;
							}

							var VDI_5_2 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_5_2");
							if (VDI_5_2 != null)
							{
								VDI_5_2.Attribute("Name").Value = "";
								VDI_5_2.Attribute("Text").Value = FL_Sum.VDI_5_2 == "0" ? "" : FL_Sum.VDI_5_2;
							}

							var VDI_5_3 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_5_3");
							if (VDI_5_3 != null)
							{
								VDI_5_3.Attribute("Name").Value = "";
								VDI_5_3.Attribute("Text").Value = FL_Sum.VDI_5_3 == "0" ? "" : FL_Sum.VDI_5_3;
							}

							var VDI_5_4 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_5_4");
							if (VDI_5_4 != null)
							{
								VDI_5_4.Attribute("Name").Value = "";
								VDI_5_4.Attribute("Text").Value = FL_Sum.VDI_5_4 == "0" ? "" : FL_Sum.VDI_5_4;
							}

							var VDI_5_5 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_5_5");
							if (VDI_5_5 != null)
							{
								VDI_5_5.Attribute("Name").Value = "";
								VDI_5_5.Attribute("Text").Value = FL_Sum.VDI_5_5 == "0" ? "" : FL_Sum.VDI_5_5;
							}

							var VDI_5_6 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_5_6");
							if (VDI_5_6 != null)
							{
								VDI_5_6.Attribute("Name").Value = "";
								VDI_5_6.Attribute("Text").Value = FL_Sum.VDI_5_6 == "0" ? "" : FL_Sum.VDI_5_6;
							}

							var VDI_5_7 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_5_7");
							if (VDI_5_7 != null)
							{
								VDI_5_7.Attribute("Name").Value = "";
								VDI_5_7.Attribute("Text").Value = FL_Sum.VDI_5_7 == "0" ? "" : FL_Sum.VDI_5_7;
							}

							var VDI_5_8 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_5_8");
							if (VDI_5_8 != null)
							{
								VDI_5_8.Attribute("Name").Value = "";
								VDI_5_8.Attribute("Text").Value = FL_Sum.VDI_5_8 == "0" ? "" : FL_Sum.VDI_5_8;
							}

							// Group 6 has thirteen boxes, VDI_6_1 to VDI_6_13. A template box
							// named with a higher number is never matched and keeps its template
							// text.
							var VDI_6_1 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_6_1");
							if (VDI_6_1 != null)
							{
								VDI_6_1.Attribute("Name").Value = "";
								VDI_6_1.Attribute("Text").Value = FL_Sum.VDI_6_1 == "0" ? "" : FL_Sum.VDI_6_1;
							}

							var VDI_6_2 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_6_2");
							if (VDI_6_2 != null)
							{
								VDI_6_2.Attribute("Name").Value = "";
								VDI_6_2.Attribute("Text").Value = FL_Sum.VDI_6_2 == "0" ? "" : FL_Sum.VDI_6_2;
							}

							var VDI_6_3 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_6_3");
							if (VDI_6_3 != null)
							{
								VDI_6_3.Attribute("Name").Value = "";
								VDI_6_3.Attribute("Text").Value = FL_Sum.VDI_6_3 == "0" ? "" : FL_Sum.VDI_6_3;
							}

							var VDI_6_4 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_6_4");
							if (VDI_6_4 != null)
							{
								VDI_6_4.Attribute("Name").Value = "";
								VDI_6_4.Attribute("Text").Value = FL_Sum.VDI_6_4 == "0" ? "" : FL_Sum.VDI_6_4;
							}

							var VDI_6_5 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_6_5");
							if (VDI_6_5 != null)
							{
								VDI_6_5.Attribute("Name").Value = "";
								VDI_6_5.Attribute("Text").Value = FL_Sum.VDI_6_5 == "0" ? "" : FL_Sum.VDI_6_5;
							}

							var VDI_6_6 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_6_6");
							if (VDI_6_6 != null)
							{
								VDI_6_6.Attribute("Name").Value = "";
								VDI_6_6.Attribute("Text").Value = FL_Sum.VDI_6_6 == "0" ? "" : FL_Sum.VDI_6_6;
							}

							var VDI_6_7 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_6_7");
							if (VDI_6_7 != null)
							{
								VDI_6_7.Attribute("Name").Value = "";
								VDI_6_7.Attribute("Text").Value = FL_Sum.VDI_6_7 == "0" ? "" : FL_Sum.VDI_6_7;
							}

							var VDI_6_8 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_6_8");
							if (VDI_6_8 != null)
							{
								VDI_6_8.Attribute("Name").Value = "";
								VDI_6_8.Attribute("Text").Value = FL_Sum.VDI_6_8 == "0" ? "" : FL_Sum.VDI_6_8;
							}

							var VDI_6_9 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_6_9");
							if (VDI_6_9 != null)
							{
								VDI_6_9.Attribute("Name").Value = "";
								VDI_6_9.Attribute("Text").Value = FL_Sum.VDI_6_9 == "0" ? "" : FL_Sum.VDI_6_9;
							}

							var VDI_6_10 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_6_10");
							if (VDI_6_10 != null)
							{
								VDI_6_10.Attribute("Name").Value = "";
								VDI_6_10.Attribute("Text").Value = FL_Sum.VDI_6_10 == "0" ? "" : FL_Sum.VDI_6_10;
							}

							var VDI_6_11 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_6_11");
							if (VDI_6_11 != null)
							{
								VDI_6_11.Attribute("Name").Value = "";
								VDI_6_11.Attribute("Text").Value = FL_Sum.VDI_6_11 == "0" ? "" : FL_Sum.VDI_6_11;
							}

							var VDI_6_12 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_6_12");
							if (VDI_6_12 != null)
							{
								VDI_6_12.Attribute("Name").Value = "";
								VDI_6_12.Attribute("Text").Value = FL_Sum.VDI_6_12 == "0" ? "" : FL_Sum.VDI_6_12;
							}

							var VDI_6_13 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_6_13");
							if (VDI_6_13 != null)
							{
								VDI_6_13.Attribute("Name").Value = "";
								VDI_6_13.Attribute("Text").Value = FL_Sum.VDI_6_13 == "0" ? "" : FL_Sum.VDI_6_13;
							}

							// Group 7 has four boxes, VDI_7_1 to VDI_7_4.
							var VDI_7_1 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_7_1");
							if (VDI_7_1 != null)
							{
								VDI_7_1.Attribute("Name").Value = "";
								VDI_7_1.Attribute("Text").Value = FL_Sum.VDI_7_1 == "0" ? "" : FL_Sum.VDI_7_1;
							}

							var VDI_7_2 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_7_2");
							if (VDI_7_2 != null)
							{
								VDI_7_2.Attribute("Name").Value = "";
								VDI_7_2.Attribute("Text").Value = FL_Sum.VDI_7_2 == "0" ? "" : FL_Sum.VDI_7_2;
							}

							var VDI_7_3 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_7_3");
							if (VDI_7_3 != null)
							{
								VDI_7_3.Attribute("Name").Value = "";
								VDI_7_3.Attribute("Text").Value = FL_Sum.VDI_7_3 == "0" ? "" : FL_Sum.VDI_7_3;
							}

							var VDI_7_4 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_7_4");
							if (VDI_7_4 != null)
							{
								VDI_7_4.Attribute("Name").Value = "";
								VDI_7_4.Attribute("Text").Value = FL_Sum.VDI_7_4 == "0" ? "" : FL_Sum.VDI_7_4;
							}

							// Group 8 has four boxes, VDI_8_1 to VDI_8_4, which makes fifty value
							// columns across the eight groups, all carried over.
							var VDI_8_1 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_8_1");
							if (VDI_8_1 != null)
							{
								VDI_8_1.Attribute("Name").Value = "";
								VDI_8_1.Attribute("Text").Value = FL_Sum.VDI_8_1 == "0" ? "" : FL_Sum.VDI_8_1;
							}

							var VDI_8_2 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_8_2");
							if (VDI_8_2 != null)
							{
								VDI_8_2.Attribute("Name").Value = "";
								VDI_8_2.Attribute("Text").Value = FL_Sum.VDI_8_2 == "0" ? "" : FL_Sum.VDI_8_2;
							}

							var VDI_8_3 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_8_3");
							if (VDI_8_3 != null)
							{
								VDI_8_3.Attribute("Name").Value = "";
								VDI_8_3.Attribute("Text").Value = FL_Sum.VDI_8_3 == "0" ? "" : FL_Sum.VDI_8_3;
							}

							var VDI_8_4 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_8_4");
							if (VDI_8_4 != null)
							{
								VDI_8_4.Attribute("Name").Value = "";
								VDI_8_4.Attribute("Text").Value = FL_Sum.VDI_8_4 == "0" ? "" : FL_Sum.VDI_8_4;
							}

							// Cleared after the carry-over, so slots 1 to 23 of this sheet take
							// the data branch. It is set again only at the end of the sheet.
							FirstSheet = false;
						}
						else
						{

							var VDI_Pointer = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_POINTER");
							if (VDI_Pointer != null)
							{
								VDI_Pointer.Attribute("Name").Value = "";
								// Data rows are numbered from 1 across the whole list, not per
								// sheet. With 50 entries, the first data row of sheet 2 shows 25
								// and the last row of sheet 3 shows 50.
								VDI_Pointer.Attribute("Text").Value = (FLDatapointCounter + 1).ToString();
							}

							var VDI_Key = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_KEY");
							if (VDI_Key != null)
							{
								VDI_Key.Attribute("Name").Value = "";
								// The key, label, note and every value box share the datapoint's
								// marking rules. mark_style must equal "strikethrough" exactly, in
								// lower case, to set FontDecoration. mark_fill and mark_stroke are
								// written with ToString only when not null; otherwise the template
								// colours stay. Each applied marking needs the box to carry that
								// attribute already, because Attribute returns null for a missing
								// one and setting Value then throws.
								VDI_Key.Attribute("Text").Value = FL_Datapoints[FLDatapointCounter].VDI_Key;
								if (FL_Datapoints[FLDatapointCounter].mark_style == "strikethrough")
								{
									VDI_Key.Attribute("FontDecoration").Value = "Strikethrough";
								}

								if (FL_Datapoints[FLDatapointCounter].mark_fill != null)
								{
									// The colour is written as whatever text mark_fill.ToString()
									// produces, replacing the template's FillColor value in the
									// saved XML.
									VDI_Key.Attribute("FillColor").Value = FL_Datapoints[FLDatapointCounter].mark_fill.ToString();
								}

								if (FL_Datapoints[FLDatapointCounter].mark_stroke != null)
								{
									// The stroke colour follows the same rule as the fill:
									// replaced only when set, with the template value kept
									// otherwise.
									VDI_Key.Attribute("StrokeColor").Value = FL_Datapoints[FLDatapointCounter].mark_stroke.ToString();
								}
							}
							var VDI_Label = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_LABEL");
							if (VDI_Label != null)
							{
								VDI_Label.Attribute("Name").Value = "";
								// The label gets the same text-plus-marking treatment as the key,
								// read from the same datapoint index.
								VDI_Label.Attribute("Text").Value = FL_Datapoints[FLDatapointCounter].VDI_Label;
								if (FL_Datapoints[FLDatapointCounter].mark_style == "strikethrough")
								{
									VDI_Label.Attribute("FontDecoration").Value = "Strikethrough";
								}
								if (FL_Datapoints[FLDatapointCounter].mark_fill != null)
								{
									VDI_Label.Attribute("FillColor").Value = FL_Datapoints[FLDatapointCounter].mark_fill.ToString();
								}

								if (FL_Datapoints[FLDatapointCounter].mark_stroke != null)
								{
									VDI_Label.Attribute("StrokeColor").Value = FL_Datapoints[FLDatapointCounter].mark_stroke.ToString();
								}
							}

							var VDI_Note = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_NOTE");
							if (VDI_Note != null)
							{
								VDI_Note.Attribute("Name").Value = "";
								// The note is filled and marked like the key and label. An empty
								// note string produces an empty box that still carries the row's
								// colours.
								VDI_Note.Attribute("Text").Value = FL_Datapoints[FLDatapointCounter].VDI_Note;
								if (FL_Datapoints[FLDatapointCounter].mark_style == "strikethrough")
								{
									VDI_Note.Attribute("FontDecoration").Value = "Strikethrough";
								}
								if (FL_Datapoints[FLDatapointCounter].mark_fill != null)
								{
									VDI_Note.Attribute("FillColor").Value = FL_Datapoints[FLDatapointCounter].mark_fill.ToString();
								}

								if (FL_Datapoints[FLDatapointCounter].mark_stroke != null)
								{
									VDI_Note.Attribute("StrokeColor").Value = FL_Datapoints[FLDatapointCounter].mark_stroke.ToString();
								}
							}

							var VDI_Warning = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_WARNING");
							if (VDI_Warning != null)
							{
								VDI_Warning.Attribute("Name").Value = "";
								// The warning box takes only the text. Unlike the other row boxes,
								// it never receives strikethrough or colours.
								VDI_Warning.Attribute("Text").Value = FL_Datapoints[FLDatapointCounter].VDI_Warning;
							}

							var VDI_1_1 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_1_1");
							if (VDI_1_1 != null)
							{
								VDI_1_1.Attribute("Name").Value = "";
								// A value of exactly "0" is shown as an empty box. Any other
								// string, such as "00", " 0" or "n/a", is shown as it stands. The
								// displayed value and the amount added to the totals can differ,
								// because the totals go through int.TryParse below.
								VDI_1_1.Attribute("Text").Value = FL_Datapoints[FLDatapointCounter].VDI_1_1 == "0" ? "" : FL_Datapoints[FLDatapointCounter].VDI_1_1;
								if (FL_Datapoints[FLDatapointCounter].mark_style == "strikethrough")
								{
									VDI_1_1.Attribute("FontDecoration").Value = "Strikethrough";
								}
								if (FL_Datapoints[FLDatapointCounter].mark_fill != null)
								{
									VDI_1_1.Attribute("FillColor").Value = FL_Datapoints[FLDatapointCounter].mark_fill.ToString();
								}

								if (FL_Datapoints[FLDatapointCounter].mark_stroke != null)
								{
									VDI_1_1.Attribute("StrokeColor").Value = FL_Datapoints[FLDatapointCounter].mark_stroke.ToString();
								}
							}

							var VDI_1_2 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_1_2");
							if (VDI_1_2 != null)
							{
								VDI_1_2.Attribute("Name").Value = "";
								VDI_1_2.Attribute("Text").Value = FL_Datapoints[FLDatapointCounter].VDI_1_2 == "0" ? "" : FL_Datapoints[FLDatapointCounter].VDI_1_2;
								if (FL_Datapoints[FLDatapointCounter].mark_style == "strikethrough")
								{
									VDI_1_2.Attribute("FontDecoration").Value = "Strikethrough";
								}
								if (FL_Datapoints[FLDatapointCounter].mark_fill != null)
								{
									VDI_1_2.Attribute("FillColor").Value = FL_Datapoints[FLDatapointCounter].mark_fill.ToString();
								}

								if (FL_Datapoints[FLDatapointCounter].mark_stroke != null)
								{
									VDI_1_2.Attribute("StrokeColor").Value = FL_Datapoints[FLDatapointCounter].mark_stroke.ToString();
								}
							}

							var VDI_1_3 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_1_3");
							if (VDI_1_3 != null)
							{
								VDI_1_3.Attribute("Name").Value = "";
								VDI_1_3.Attribute("Text").Value = FL_Datapoints[FLDatapointCounter].VDI_1_3 == "0" ? "" : FL_Datapoints[FLDatapointCounter].VDI_1_3;
								if (FL_Datapoints[FLDatapointCounter].mark_style == "strikethrough")
								{
									VDI_1_3.Attribute("FontDecoration").Value = "Strikethrough";
								}
								if (FL_Datapoints[FLDatapointCounter].mark_fill != null)
								{
									VDI_1_3.Attribute("FillColor").Value = FL_Datapoints[FLDatapointCounter].mark_fill.ToString();
								}

								if (FL_Datapoints[FLDatapointCounter].mark_stroke != null)
								{
									VDI_1_3.Attribute("StrokeColor").Value = FL_Datapoints[FLDatapointCounter].mark_stroke.ToString();
								}
							}

							var VDI_1_4 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_1_4");
							if (VDI_1_4 != null)
							{
								VDI_1_4.Attribute("Name").Value = "";
								VDI_1_4.Attribute("Text").Value = FL_Datapoints[FLDatapointCounter].VDI_1_4 == "0" ? "" : FL_Datapoints[FLDatapointCounter].VDI_1_4;
								if (FL_Datapoints[FLDatapointCounter].mark_style == "strikethrough")
								{
									VDI_1_4.Attribute("FontDecoration").Value = "Strikethrough";
								}
								if (FL_Datapoints[FLDatapointCounter].mark_fill != null)
								{
									VDI_1_4.Attribute("FillColor").Value = FL_Datapoints[FLDatapointCounter].mark_fill.ToString();
								}

								if (FL_Datapoints[FLDatapointCounter].mark_stroke != null)
								{
									VDI_1_4.Attribute("StrokeColor").Value = FL_Datapoints[FLDatapointCounter].mark_stroke.ToString();
								}
							}

							var VDI_1_5 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_1_5");
							if (VDI_1_5 != null)
							{
								VDI_1_5.Attribute("Name").Value = "";
								VDI_1_5.Attribute("Text").Value = FL_Datapoints[FLDatapointCounter].VDI_1_5 == "0" ? "" : FL_Datapoints[FLDatapointCounter].VDI_1_5;
								if (FL_Datapoints[FLDatapointCounter].mark_style == "strikethrough")
								{
									VDI_1_5.Attribute("FontDecoration").Value = "Strikethrough";
								}
								if (FL_Datapoints[FLDatapointCounter].mark_fill != null)
								{
									VDI_1_5.Attribute("FillColor").Value = FL_Datapoints[FLDatapointCounter].mark_fill.ToString();
								}

								if (FL_Datapoints[FLDatapointCounter].mark_stroke != null)
								{
									VDI_1_5.Attribute("StrokeColor").Value = FL_Datapoints[FLDatapointCounter].mark_stroke.ToString();
								}
							}

							// Group 2 boxes take the datapoint's VDI_2_1 to VDI_2_5 with the same
							// zero blanking and marking.
							var VDI_2_1 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_1");
							if (VDI_2_1 != null)
							{
								VDI_2_1.Attribute("Name").Value = "";
								VDI_2_1.Attribute("Text").Value = FL_Datapoints[FLDatapointCounter].VDI_2_1 == "0" ? "" : FL_Datapoints[FLDatapointCounter].VDI_2_1;
								if (FL_Datapoints[FLDatapointCounter].mark_style == "strikethrough")
								{
									VDI_2_1.Attribute("FontDecoration").Value = "Strikethrough";
								}
								if (FL_Datapoints[FLDatapointCounter].mark_fill != null)
								{
									VDI_2_1.Attribute("FillColor").Value = FL_Datapoints[FLDatapointCounter].mark_fill.ToString();
								}

								if (FL_Datapoints[FLDatapointCounter].mark_stroke != null)
								{
									VDI_2_1.Attribute("StrokeColor").Value = FL_Datapoints[FLDatapointCounter].mark_stroke.ToString();
								}
							}

							var VDI_2_2 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_2");
							if (VDI_2_2 != null)
							{
								VDI_2_2.Attribute("Name").Value = "";
								VDI_2_2.Attribute("Text").Value = FL_Datapoints[FLDatapointCounter].VDI_2_2 == "0" ? "" : FL_Datapoints[FLDatapointCounter].VDI_2_2;
								if (FL_Datapoints[FLDatapointCounter].mark_style == "strikethrough")
								{
									VDI_2_2.Attribute("FontDecoration").Value = "Strikethrough";
								}
								if (FL_Datapoints[FLDatapointCounter].mark_fill != null)
								{
									VDI_2_2.Attribute("FillColor").Value = FL_Datapoints[FLDatapointCounter].mark_fill.ToString();
								}

								if (FL_Datapoints[FLDatapointCounter].mark_stroke != null)
								{
									VDI_2_2.Attribute("StrokeColor").Value = FL_Datapoints[FLDatapointCounter].mark_stroke.ToString();
								}
							}

							var VDI_2_3 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_3");
							if (VDI_2_3 != null)
							{
								VDI_2_3.Attribute("Name").Value = "";
								VDI_2_3.Attribute("Text").Value = FL_Datapoints[FLDatapointCounter].VDI_2_3 == "0" ? "" : FL_Datapoints[FLDatapointCounter].VDI_2_3;
								if (FL_Datapoints[FLDatapointCounter].mark_style == "strikethrough")
								{
									VDI_2_3.Attribute("FontDecoration").Value = "Strikethrough";
								}
								if (FL_Datapoints[FLDatapointCounter].mark_fill != null)
								{
									VDI_2_3.Attribute("FillColor").Value = FL_Datapoints[FLDatapointCounter].mark_fill.ToString();
								}

								if (FL_Datapoints[FLDatapointCounter].mark_stroke != null)
								{
									VDI_2_3.Attribute("StrokeColor").Value = FL_Datapoints[FLDatapointCounter].mark_stroke.ToString();
								}
							}

							var VDI_2_4 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_4");
							if (VDI_2_4 != null)
							{
								VDI_2_4.Attribute("Name").Value = "";
								VDI_2_4.Attribute("Text").Value = FL_Datapoints[FLDatapointCounter].VDI_2_4 == "0" ? "" : FL_Datapoints[FLDatapointCounter].VDI_2_4;
								if (FL_Datapoints[FLDatapointCounter].mark_style == "strikethrough")
								{
									VDI_2_4.Attribute("FontDecoration").Value = "Strikethrough";
								}
								if (FL_Datapoints[FLDatapointCounter].mark_fill != null)
								{
									VDI_2_4.Attribute("FillColor").Value = FL_Datapoints[FLDatapointCounter].mark_fill.ToString();
								}

								if (FL_Datapoints[FLDatapointCounter].mark_stroke != null)
								{
									VDI_2_4.Attribute("StrokeColor").Value = FL_Datapoints[FLDatapointCounter].mark_stroke.ToString();
								}
							}

							var VDI_2_5 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_5");
							if (VDI_2_5 != null)
							{
								VDI_2_5.Attribute("Name").Value = "";
								VDI_2_5.Attribute("Text").Value = FL_Datapoints[FLDatapointCounter].VDI_2_5 == "0" ? "" : FL_Datapoints[FLDatapointCounter].VDI_2_5;
								if (FL_Datapoints[FLDatapointCounter].mark_style == "strikethrough")
								{
									VDI_2_5.Attribute("FontDecoration").Value = "Strikethrough";
								}
								if (FL_Datapoints[FLDatapointCounter].mark_fill != null)
								{
									VDI_2_5.Attribute("FillColor").Value = FL_Datapoints[FLDatapointCounter].mark_fill.ToString();
								}

								if (FL_Datapoints[FLDatapointCounter].mark_stroke != null)
								{
									VDI_2_5.Attribute("StrokeColor").Value = FL_Datapoints[FLDatapointCounter].mark_stroke.ToString();
								}
							}

							// If the template has fewer boxes of a name than there are data rows
							// on a sheet, FirstOrDefault returns null for the later rows. Those
							// values are skipped without error, while the row is still counted and
							// summed.
							var VDI_3_1 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_3_1");
							if (VDI_3_1 != null)
							{
								VDI_3_1.Attribute("Name").Value = "";
								VDI_3_1.Attribute("Text").Value = FL_Datapoints[FLDatapointCounter].VDI_3_1 == "0" ? "" : FL_Datapoints[FLDatapointCounter].VDI_3_1;
								if (FL_Datapoints[FLDatapointCounter].mark_style == "strikethrough")
								{
									VDI_3_1.Attribute("FontDecoration").Value = "Strikethrough";
								}
								if (FL_Datapoints[FLDatapointCounter].mark_fill != null)
								{
									VDI_3_1.Attribute("FillColor").Value = FL_Datapoints[FLDatapointCounter].mark_fill.ToString();
								}

								if (FL_Datapoints[FLDatapointCounter].mark_stroke != null)
								{
									VDI_3_1.Attribute("StrokeColor").Value = FL_Datapoints[FLDatapointCounter].mark_stroke.ToString();
								}
							}

							var VDI_3_2 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_3_2");
							if (VDI_3_2 != null)
							{
								VDI_3_2.Attribute("Name").Value = "";
								VDI_3_2.Attribute("Text").Value = FL_Datapoints[FLDatapointCounter].VDI_3_2 == "0" ? "" : FL_Datapoints[FLDatapointCounter].VDI_3_2;
								if (FL_Datapoints[FLDatapointCounter].mark_style == "strikethrough")
								{
									VDI_3_2.Attribute("FontDecoration").Value = "Strikethrough";
								}
								if (FL_Datapoints[FLDatapointCounter].mark_fill != null)
								{
									VDI_3_2.Attribute("FillColor").Value = FL_Datapoints[FLDatapointCounter].mark_fill.ToString();
								}

								if (FL_Datapoints[FLDatapointCounter].mark_stroke != null)
								{
									VDI_3_2.Attribute("StrokeColor").Value = FL_Datapoints[FLDatapointCounter].mark_stroke.ToString();
								}
							}

							var VDI_3_3 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_3_3");
							if (VDI_3_3 != null)
							{
								VDI_3_3.Attribute("Name").Value = "";
								VDI_3_3.Attribute("Text").Value = FL_Datapoints[FLDatapointCounter].VDI_3_3 == "0" ? "" : FL_Datapoints[FLDatapointCounter].VDI_3_3;
								if (FL_Datapoints[FLDatapointCounter].mark_style == "strikethrough")
								{
									VDI_3_3.Attribute("FontDecoration").Value = "Strikethrough";
								}
								if (FL_Datapoints[FLDatapointCounter].mark_fill != null)
								{
									VDI_3_3.Attribute("FillColor").Value = FL_Datapoints[FLDatapointCounter].mark_fill.ToString();
								}

								if (FL_Datapoints[FLDatapointCounter].mark_stroke != null)
								{
									VDI_3_3.Attribute("StrokeColor").Value = FL_Datapoints[FLDatapointCounter].mark_stroke.ToString();
								}
							}

							var VDI_3_4 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_3_4");
							if (VDI_3_4 != null)
							{
								VDI_3_4.Attribute("Name").Value = "";
								VDI_3_4.Attribute("Text").Value = FL_Datapoints[FLDatapointCounter].VDI_3_4 == "0" ? "" : FL_Datapoints[FLDatapointCounter].VDI_3_4;
								if (FL_Datapoints[FLDatapointCounter].mark_style == "strikethrough")
								{
									VDI_3_4.Attribute("FontDecoration").Value = "Strikethrough";
								}
								if (FL_Datapoints[FLDatapointCounter].mark_fill != null)
								{
									VDI_3_4.Attribute("FillColor").Value = FL_Datapoints[FLDatapointCounter].mark_fill.ToString();
								}

								if (FL_Datapoints[FLDatapointCounter].mark_stroke != null)
								{
									VDI_3_4.Attribute("StrokeColor").Value = FL_Datapoints[FLDatapointCounter].mark_stroke.ToString();
								}
							}

							var VDI_3_5 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_3_5");
							if (VDI_3_5 != null)
							{
								VDI_3_5.Attribute("Name").Value = "";
								VDI_3_5.Attribute("Text").Value = FL_Datapoints[FLDatapointCounter].VDI_3_5 == "0" ? "" : FL_Datapoints[FLDatapointCounter].VDI_3_5;
								if (FL_Datapoints[FLDatapointCounter].mark_style == "strikethrough")
								{
									VDI_3_5.Attribute("FontDecoration").Value = "Strikethrough";
								}
								if (FL_Datapoints[FLDatapointCounter].mark_fill != null)
								{
									VDI_3_5.Attribute("FillColor").Value = FL_Datapoints[FLDatapointCounter].mark_fill.ToString();
								}

								if (FL_Datapoints[FLDatapointCounter].mark_stroke != null)
								{
									VDI_3_5.Attribute("StrokeColor").Value = FL_Datapoints[FLDatapointCounter].mark_stroke.ToString();
								}
							}

							var VDI_3_6 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_3_6");
							if (VDI_3_6 != null)
							{
								VDI_3_6.Attribute("Name").Value = "";
								VDI_3_6.Attribute("Text").Value = FL_Datapoints[FLDatapointCounter].VDI_3_6 == "0" ? "" : FL_Datapoints[FLDatapointCounter].VDI_3_6;
								if (FL_Datapoints[FLDatapointCounter].mark_style == "strikethrough")
								{
									VDI_3_6.Attribute("FontDecoration").Value = "Strikethrough";
								}
								if (FL_Datapoints[FLDatapointCounter].mark_fill != null)
								{
									VDI_3_6.Attribute("FillColor").Value = FL_Datapoints[FLDatapointCounter].mark_fill.ToString();
								}

								if (FL_Datapoints[FLDatapointCounter].mark_stroke != null)
								{
									VDI_3_6.Attribute("StrokeColor").Value = FL_Datapoints[FLDatapointCounter].mark_stroke.ToString();
								}
							}

							// Each value box is looked up by its own name, so a template whose
							// rows lack one column leaves that column unwritten. The rest of the
							// row and the running totals are unaffected.
							var VDI_4_1 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_4_1");
							if (VDI_4_1 != null)
							{
								VDI_4_1.Attribute("Name").Value = "";
								VDI_4_1.Attribute("Text").Value = FL_Datapoints[FLDatapointCounter].VDI_4_1 == "0" ? "" : FL_Datapoints[FLDatapointCounter].VDI_4_1;
								if (FL_Datapoints[FLDatapointCounter].mark_style == "strikethrough")
								{
									VDI_4_1.Attribute("FontDecoration").Value = "Strikethrough";
								}
								if (FL_Datapoints[FLDatapointCounter].mark_fill != null)
								{
									VDI_4_1.Attribute("FillColor").Value = FL_Datapoints[FLDatapointCounter].mark_fill.ToString();
								}

								if (FL_Datapoints[FLDatapointCounter].mark_stroke != null)
								{
									VDI_4_1.Attribute("StrokeColor").Value = FL_Datapoints[FLDatapointCounter].mark_stroke.ToString();
								}
							}

							var VDI_4_2 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_4_2");
							if (VDI_4_2 != null)
							{
								VDI_4_2.Attribute("Name").Value = "";
								VDI_4_2.Attribute("Text").Value = FL_Datapoints[FLDatapointCounter].VDI_4_2 == "0" ? "" : FL_Datapoints[FLDatapointCounter].VDI_4_2;
								if (FL_Datapoints[FLDatapointCounter].mark_style == "strikethrough")
								{
									VDI_4_2.Attribute("FontDecoration").Value = "Strikethrough";
								}
								if (FL_Datapoints[FLDatapointCounter].mark_fill != null)
								{
									VDI_4_2.Attribute("FillColor").Value = FL_Datapoints[FLDatapointCounter].mark_fill.ToString();
								}

								if (FL_Datapoints[FLDatapointCounter].mark_stroke != null)
								{
									VDI_4_2.Attribute("StrokeColor").Value = FL_Datapoints[FLDatapointCounter].mark_stroke.ToString();
								}
							}

							var VDI_4_3 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_4_3");
							if (VDI_4_3 != null)
							{
								VDI_4_3.Attribute("Name").Value = "";
								VDI_4_3.Attribute("Text").Value = FL_Datapoints[FLDatapointCounter].VDI_4_3 == "0" ? "" : FL_Datapoints[FLDatapointCounter].VDI_4_3;
								if (FL_Datapoints[FLDatapointCounter].mark_style == "strikethrough")
								{
									VDI_4_3.Attribute("FontDecoration").Value = "Strikethrough";
								}
								if (FL_Datapoints[FLDatapointCounter].mark_fill != null)
								{
									VDI_4_3.Attribute("FillColor").Value = FL_Datapoints[FLDatapointCounter].mark_fill.ToString();
								}

								if (FL_Datapoints[FLDatapointCounter].mark_stroke != null)
								{
									VDI_4_3.Attribute("StrokeColor").Value = FL_Datapoints[FLDatapointCounter].mark_stroke.ToString();
								}
							}

							var VDI_4_4 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_4_4");
							if (VDI_4_4 != null)
							{
								VDI_4_4.Attribute("Name").Value = "";
								VDI_4_4.Attribute("Text").Value = FL_Datapoints[FLDatapointCounter].VDI_4_4 == "0" ? "" : FL_Datapoints[FLDatapointCounter].VDI_4_4;
								if (FL_Datapoints[FLDatapointCounter].mark_style == "strikethrough")
								{
									VDI_4_4.Attribute("FontDecoration").Value = "Strikethrough";
								}
								if (FL_Datapoints[FLDatapointCounter].mark_fill != null)
								{
									VDI_4_4.Attribute("FillColor").Value = FL_Datapoints[FLDatapointCounter].mark_fill.ToString();
								}

								if (FL_Datapoints[FLDatapointCounter].mark_stroke != null)
								{
									VDI_4_4.Attribute("StrokeColor").Value = FL_Datapoints[FLDatapointCounter].mark_stroke.ToString();
								}
							}

							var VDI_4_5 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_4_5");
							if (VDI_4_5 != null)
							{
								VDI_4_5.Attribute("Name").Value = "";
								VDI_4_5.Attribute("Text").Value = FL_Datapoints[FLDatapointCounter].VDI_4_5 == "0" ? "" : FL_Datapoints[FLDatapointCounter].VDI_4_5;
								if (FL_Datapoints[FLDatapointCounter].mark_style == "strikethrough")
								{
									VDI_4_5.Attribute("FontDecoration").Value = "Strikethrough";
								}
								if (FL_Datapoints[FLDatapointCounter].mark_fill != null)
								{
									VDI_4_5.Attribute("FillColor").Value = FL_Datapoints[FLDatapointCounter].mark_fill.ToString();
								}

								if (FL_Datapoints[FLDatapointCounter].mark_stroke != null)
								{
									VDI_4_5.Attribute("StrokeColor").Value = FL_Datapoints[FLDatapointCounter].mark_stroke.ToString();
								}
							}

							// The marking checks read the same datapoint fields for every box. A
							// struck-through datapoint therefore shows strikethrough on its key,
							// label, note and every value box present, but not on its pointer or
							// warning.
							var VDI_5_1 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_5_1");
							if (VDI_5_1 != null)
							{
								VDI_5_1.Attribute("Name").Value = "";
								VDI_5_1.Attribute("Text").Value = FL_Datapoints[FLDatapointCounter].VDI_5_1 == "0" ? "" : FL_Datapoints[FLDatapointCounter].VDI_5_1;
								if (FL_Datapoints[FLDatapointCounter].mark_style == "strikethrough")
								{
									VDI_5_1.Attribute("FontDecoration").Value = "Strikethrough";
								}
								if (FL_Datapoints[FLDatapointCounter].mark_fill != null)
								{
									VDI_5_1.Attribute("FillColor").Value = FL_Datapoints[FLDatapointCounter].mark_fill.ToString();
								}

								if (FL_Datapoints[FLDatapointCounter].mark_stroke != null)
								{
									VDI_5_1.Attribute("StrokeColor").Value = FL_Datapoints[FLDatapointCounter].mark_stroke.ToString();
								}
							}

							var VDI_5_2 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_5_2");
							if (VDI_5_2 != null)
							{
								VDI_5_2.Attribute("Name").Value = "";
								VDI_5_2.Attribute("Text").Value = FL_Datapoints[FLDatapointCounter].VDI_5_2 == "0" ? "" : FL_Datapoints[FLDatapointCounter].VDI_5_2;
								if (FL_Datapoints[FLDatapointCounter].mark_style == "strikethrough")
								{
									VDI_5_2.Attribute("FontDecoration").Value = "Strikethrough";
								}
								if (FL_Datapoints[FLDatapointCounter].mark_fill != null)
								{
									VDI_5_2.Attribute("FillColor").Value = FL_Datapoints[FLDatapointCounter].mark_fill.ToString();
								}

								if (FL_Datapoints[FLDatapointCounter].mark_stroke != null)
								{
									VDI_5_2.Attribute("StrokeColor").Value = FL_Datapoints[FLDatapointCounter].mark_stroke.ToString();
								}
							}

							var VDI_5_3 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_5_3");
							if (VDI_5_3 != null)
							{
								VDI_5_3.Attribute("Name").Value = "";
								VDI_5_3.Attribute("Text").Value = FL_Datapoints[FLDatapointCounter].VDI_5_3 == "0" ? "" : FL_Datapoints[FLDatapointCounter].VDI_5_3;
								if (FL_Datapoints[FLDatapointCounter].mark_style == "strikethrough")
								{
									VDI_5_3.Attribute("FontDecoration").Value = "Strikethrough";
								}
								if (FL_Datapoints[FLDatapointCounter].mark_fill != null)
								{
									VDI_5_3.Attribute("FillColor").Value = FL_Datapoints[FLDatapointCounter].mark_fill.ToString();
								}

								if (FL_Datapoints[FLDatapointCounter].mark_stroke != null)
								{
									VDI_5_3.Attribute("StrokeColor").Value = FL_Datapoints[FLDatapointCounter].mark_stroke.ToString();
								}
							}

							var VDI_5_4 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_5_4");
							if (VDI_5_4 != null)
							{
								VDI_5_4.Attribute("Name").Value = "";
								VDI_5_4.Attribute("Text").Value = FL_Datapoints[FLDatapointCounter].VDI_5_4 == "0" ? "" : FL_Datapoints[FLDatapointCounter].VDI_5_4;
								if (FL_Datapoints[FLDatapointCounter].mark_style == "strikethrough")
								{
									VDI_5_4.Attribute("FontDecoration").Value = "Strikethrough";
								}
								if (FL_Datapoints[FLDatapointCounter].mark_fill != null)
								{
									VDI_5_4.Attribute("FillColor").Value = FL_Datapoints[FLDatapointCounter].mark_fill.ToString();
								}

								if (FL_Datapoints[FLDatapointCounter].mark_stroke != null)
								{
									VDI_5_4.Attribute("StrokeColor").Value = FL_Datapoints[FLDatapointCounter].mark_stroke.ToString();
								}
							}

							var VDI_5_5 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_5_5");
							if (VDI_5_5 != null)
							{
								VDI_5_5.Attribute("Name").Value = "";
								VDI_5_5.Attribute("Text").Value = FL_Datapoints[FLDatapointCounter].VDI_5_5 == "0" ? "" : FL_Datapoints[FLDatapointCounter].VDI_5_5;
								if (FL_Datapoints[FLDatapointCounter].mark_style == "strikethrough")
								{
									VDI_5_5.Attribute("FontDecoration").Value = "Strikethrough";
								}
								if (FL_Datapoints[FLDatapointCounter].mark_fill != null)
								{
									VDI_5_5.Attribute("FillColor").Value = FL_Datapoints[FLDatapointCounter].mark_fill.ToString();
								}

								if (FL_Datapoints[FLDatapointCounter].mark_stroke != null)
								{
									VDI_5_5.Attribute("StrokeColor").Value = FL_Datapoints[FLDatapointCounter].mark_stroke.ToString();
								}
							}

							var VDI_5_6 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_5_6");
							if (VDI_5_6 != null)
							{
								VDI_5_6.Attribute("Name").Value = "";
								VDI_5_6.Attribute("Text").Value = FL_Datapoints[FLDatapointCounter].VDI_5_6 == "0" ? "" : FL_Datapoints[FLDatapointCounter].VDI_5_6;
								if (FL_Datapoints[FLDatapointCounter].mark_style == "strikethrough")
								{
									VDI_5_6.Attribute("FontDecoration").Value = "Strikethrough";
								}
								if (FL_Datapoints[FLDatapointCounter].mark_fill != null)
								{
									VDI_5_6.Attribute("FillColor").Value = FL_Datapoints[FLDatapointCounter].mark_fill.ToString();
								}

								if (FL_Datapoints[FLDatapointCounter].mark_stroke != null)
								{
									VDI_5_6.Attribute("StrokeColor").Value = FL_Datapoints[FLDatapointCounter].mark_stroke.ToString();
								}
							}

							var VDI_5_7 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_5_7");
							if (VDI_5_7 != null)
							{
								VDI_5_7.Attribute("Name").Value = "";
								VDI_5_7.Attribute("Text").Value = FL_Datapoints[FLDatapointCounter].VDI_5_7 == "0" ? "" : FL_Datapoints[FLDatapointCounter].VDI_5_7;
								if (FL_Datapoints[FLDatapointCounter].mark_style == "strikethrough")
								{
									VDI_5_7.Attribute("FontDecoration").Value = "Strikethrough";
								}
								if (FL_Datapoints[FLDatapointCounter].mark_fill != null)
								{
									VDI_5_7.Attribute("FillColor").Value = FL_Datapoints[FLDatapointCounter].mark_fill.ToString();
								}

								if (FL_Datapoints[FLDatapointCounter].mark_stroke != null)
								{
									VDI_5_7.Attribute("StrokeColor").Value = FL_Datapoints[FLDatapointCounter].mark_stroke.ToString();
								}
							}

							var VDI_5_8 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_5_8");
							if (VDI_5_8 != null)
							{
								VDI_5_8.Attribute("Name").Value = "";
								VDI_5_8.Attribute("Text").Value = FL_Datapoints[FLDatapointCounter].VDI_5_8 == "0" ? "" : FL_Datapoints[FLDatapointCounter].VDI_5_8;
								if (FL_Datapoints[FLDatapointCounter].mark_style == "strikethrough")
								{
									VDI_5_8.Attribute("FontDecoration").Value = "Strikethrough";
								}
								if (FL_Datapoints[FLDatapointCounter].mark_fill != null)
								{
									VDI_5_8.Attribute("FillColor").Value = FL_Datapoints[FLDatapointCounter].mark_fill.ToString();
								}

								if (FL_Datapoints[FLDatapointCounter].mark_stroke != null)
								{
									VDI_5_8.Attribute("StrokeColor").Value = FL_Datapoints[FLDatapointCounter].mark_stroke.ToString();
								}
							}

							// Group 6 is filled for thirteen columns. The order of the groups here
							// has no effect on matching, because each name is looked up
							// independently of the others.
							var VDI_6_1 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_6_1");
							if (VDI_6_1 != null)
							{
								VDI_6_1.Attribute("Name").Value = "";
								VDI_6_1.Attribute("Text").Value = FL_Datapoints[FLDatapointCounter].VDI_6_1 == "0" ? "" : FL_Datapoints[FLDatapointCounter].VDI_6_1;
								if (FL_Datapoints[FLDatapointCounter].mark_style == "strikethrough")
								{
									VDI_6_1.Attribute("FontDecoration").Value = "Strikethrough";
								}
								if (FL_Datapoints[FLDatapointCounter].mark_fill != null)
								{
									VDI_6_1.Attribute("FillColor").Value = FL_Datapoints[FLDatapointCounter].mark_fill.ToString();
								}

								if (FL_Datapoints[FLDatapointCounter].mark_stroke != null)
								{
									VDI_6_1.Attribute("StrokeColor").Value = FL_Datapoints[FLDatapointCounter].mark_stroke.ToString();
								}
							}

							var VDI_6_2 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_6_2");
							if (VDI_6_2 != null)
							{
								VDI_6_2.Attribute("Name").Value = "";
								VDI_6_2.Attribute("Text").Value = FL_Datapoints[FLDatapointCounter].VDI_6_2 == "0" ? "" : FL_Datapoints[FLDatapointCounter].VDI_6_2;
								if (FL_Datapoints[FLDatapointCounter].mark_style == "strikethrough")
								{
									VDI_6_2.Attribute("FontDecoration").Value = "Strikethrough";
								}
								if (FL_Datapoints[FLDatapointCounter].mark_fill != null)
								{
									VDI_6_2.Attribute("FillColor").Value = FL_Datapoints[FLDatapointCounter].mark_fill.ToString();
								}

								if (FL_Datapoints[FLDatapointCounter].mark_stroke != null)
								{
									VDI_6_2.Attribute("StrokeColor").Value = FL_Datapoints[FLDatapointCounter].mark_stroke.ToString();
								}
							}

							var VDI_6_3 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_6_3");
							if (VDI_6_3 != null)
							{
								VDI_6_3.Attribute("Name").Value = "";
								VDI_6_3.Attribute("Text").Value = FL_Datapoints[FLDatapointCounter].VDI_6_3 == "0" ? "" : FL_Datapoints[FLDatapointCounter].VDI_6_3;
								if (FL_Datapoints[FLDatapointCounter].mark_style == "strikethrough")
								{
									VDI_6_3.Attribute("FontDecoration").Value = "Strikethrough";
								}
								if (FL_Datapoints[FLDatapointCounter].mark_fill != null)
								{
									VDI_6_3.Attribute("FillColor").Value = FL_Datapoints[FLDatapointCounter].mark_fill.ToString();
								}

								if (FL_Datapoints[FLDatapointCounter].mark_stroke != null)
								{
									VDI_6_3.Attribute("StrokeColor").Value = FL_Datapoints[FLDatapointCounter].mark_stroke.ToString();
								}
							}

							var VDI_6_4 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_6_4");
							if (VDI_6_4 != null)
							{
								VDI_6_4.Attribute("Name").Value = "";
								VDI_6_4.Attribute("Text").Value = FL_Datapoints[FLDatapointCounter].VDI_6_4 == "0" ? "" : FL_Datapoints[FLDatapointCounter].VDI_6_4;
								if (FL_Datapoints[FLDatapointCounter].mark_style == "strikethrough")
								{
									VDI_6_4.Attribute("FontDecoration").Value = "Strikethrough";
								}
								if (FL_Datapoints[FLDatapointCounter].mark_fill != null)
								{
									VDI_6_4.Attribute("FillColor").Value = FL_Datapoints[FLDatapointCounter].mark_fill.ToString();
								}

								if (FL_Datapoints[FLDatapointCounter].mark_stroke != null)
								{
									VDI_6_4.Attribute("StrokeColor").Value = FL_Datapoints[FLDatapointCounter].mark_stroke.ToString();
								}
							}

							var VDI_6_5 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_6_5");
							if (VDI_6_5 != null)
							{
								VDI_6_5.Attribute("Name").Value = "";
								VDI_6_5.Attribute("Text").Value = FL_Datapoints[FLDatapointCounter].VDI_6_5 == "0" ? "" : FL_Datapoints[FLDatapointCounter].VDI_6_5;
								if (FL_Datapoints[FLDatapointCounter].mark_style == "strikethrough")
								{
									VDI_6_5.Attribute("FontDecoration").Value = "Strikethrough";
								}
								if (FL_Datapoints[FLDatapointCounter].mark_fill != null)
								{
									VDI_6_5.Attribute("FillColor").Value = FL_Datapoints[FLDatapointCounter].mark_fill.ToString();
								}

								if (FL_Datapoints[FLDatapointCounter].mark_stroke != null)
								{
									VDI_6_5.Attribute("StrokeColor").Value = FL_Datapoints[FLDatapointCounter].mark_stroke.ToString();
								}
							}

							var VDI_6_6 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_6_6");
							if (VDI_6_6 != null)
							{
								VDI_6_6.Attribute("Name").Value = "";
								VDI_6_6.Attribute("Text").Value = FL_Datapoints[FLDatapointCounter].VDI_6_6 == "0" ? "" : FL_Datapoints[FLDatapointCounter].VDI_6_6;
								if (FL_Datapoints[FLDatapointCounter].mark_style == "strikethrough")
								{
									VDI_6_6.Attribute("FontDecoration").Value = "Strikethrough";
								}
								if (FL_Datapoints[FLDatapointCounter].mark_fill != null)
								{
									VDI_6_6.Attribute("FillColor").Value = FL_Datapoints[FLDatapointCounter].mark_fill.ToString();
								}

								if (FL_Datapoints[FLDatapointCounter].mark_stroke != null)
								{
									VDI_6_6.Attribute("StrokeColor").Value = FL_Datapoints[FLDatapointCounter].mark_stroke.ToString();
								}
							}

							var VDI_6_7 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_6_7");
							if (VDI_6_7 != null)
							{
								VDI_6_7.Attribute("Name").Value = "";
								VDI_6_7.Attribute("Text").Value = FL_Datapoints[FLDatapointCounter].VDI_6_7 == "0" ? "" : FL_Datapoints[FLDatapointCounter].VDI_6_7;
								if (FL_Datapoints[FLDatapointCounter].mark_style == "strikethrough")
								{
									VDI_6_7.Attribute("FontDecoration").Value = "Strikethrough";
								}
								if (FL_Datapoints[FLDatapointCounter].mark_fill != null)
								{
									VDI_6_7.Attribute("FillColor").Value = FL_Datapoints[FLDatapointCounter].mark_fill.ToString();
								}

								if (FL_Datapoints[FLDatapointCounter].mark_stroke != null)
								{
									VDI_6_7.Attribute("StrokeColor").Value = FL_Datapoints[FLDatapointCounter].mark_stroke.ToString();
								}
							}

							var VDI_6_8 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_6_8");
							if (VDI_6_8 != null)
							{
								VDI_6_8.Attribute("Name").Value = "";
								VDI_6_8.Attribute("Text").Value = FL_Datapoints[FLDatapointCounter].VDI_6_8 == "0" ? "" : FL_Datapoints[FLDatapointCounter].VDI_6_8;
								if (FL_Datapoints[FLDatapointCounter].mark_style == "strikethrough")
								{
									VDI_6_8.Attribute("FontDecoration").Value = "Strikethrough";
								}
								if (FL_Datapoints[FLDatapointCounter].mark_fill != null)
								{
									VDI_6_8.Attribute("FillColor").Value = FL_Datapoints[FLDatapointCounter].mark_fill.ToString();
								}

								if (FL_Datapoints[FLDatapointCounter].mark_stroke != null)
								{
									VDI_6_8.Attribute("StrokeColor").Value = FL_Datapoints[FLDatapointCounter].mark_stroke.ToString();
								}
							}

							var VDI_6_9 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_6_9");
							if (VDI_6_9 != null)
							{
								VDI_6_9.Attribute("Name").Value = "";
								VDI_6_9.Attribute("Text").Value = FL_Datapoints[FLDatapointCounter].VDI_6_9 == "0" ? "" : FL_Datapoints[FLDatapointCounter].VDI_6_9;
								if (FL_Datapoints[FLDatapointCounter].mark_style == "strikethrough")
								{
									VDI_6_9.Attribute("FontDecoration").Value = "Strikethrough";
								}
								if (FL_Datapoints[FLDatapointCounter].mark_fill != null)
								{
									VDI_6_9.Attribute("FillColor").Value = FL_Datapoints[FLDatapointCounter].mark_fill.ToString();
								}

								if (FL_Datapoints[FLDatapointCounter].mark_stroke != null)
								{
									VDI_6_9.Attribute("StrokeColor").Value = FL_Datapoints[FLDatapointCounter].mark_stroke.ToString();
								}
							}

							var VDI_6_10 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_6_10");
							if (VDI_6_10 != null)
							{
								VDI_6_10.Attribute("Name").Value = "";
								VDI_6_10.Attribute("Text").Value = FL_Datapoints[FLDatapointCounter].VDI_6_10 == "0" ? "" : FL_Datapoints[FLDatapointCounter].VDI_6_10;
								if (FL_Datapoints[FLDatapointCounter].mark_style == "strikethrough")
								{
									VDI_6_10.Attribute("FontDecoration").Value = "Strikethrough";
								}
								if (FL_Datapoints[FLDatapointCounter].mark_fill != null)
								{
									VDI_6_10.Attribute("FillColor").Value = FL_Datapoints[FLDatapointCounter].mark_fill.ToString();
								}

								if (FL_Datapoints[FLDatapointCounter].mark_stroke != null)
								{
									VDI_6_10.Attribute("StrokeColor").Value = FL_Datapoints[FLDatapointCounter].mark_stroke.ToString();
								}
							}

							var VDI_6_11 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_6_11");
							if (VDI_6_11 != null)
							{
								VDI_6_11.Attribute("Name").Value = "";
								VDI_6_11.Attribute("Text").Value = FL_Datapoints[FLDatapointCounter].VDI_6_11 == "0" ? "" : FL_Datapoints[FLDatapointCounter].VDI_6_11;
								if (FL_Datapoints[FLDatapointCounter].mark_style == "strikethrough")
								{
									VDI_6_11.Attribute("FontDecoration").Value = "Strikethrough";
								}
								if (FL_Datapoints[FLDatapointCounter].mark_fill != null)
								{
									VDI_6_11.Attribute("FillColor").Value = FL_Datapoints[FLDatapointCounter].mark_fill.ToString();
								}

								if (FL_Datapoints[FLDatapointCounter].mark_stroke != null)
								{
									VDI_6_11.Attribute("StrokeColor").Value = FL_Datapoints[FLDatapointCounter].mark_stroke.ToString();
								}
							}

							var VDI_6_12 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_6_12");
							if (VDI_6_12 != null)
							{
								VDI_6_12.Attribute("Name").Value = "";
								VDI_6_12.Attribute("Text").Value = FL_Datapoints[FLDatapointCounter].VDI_6_12 == "0" ? "" : FL_Datapoints[FLDatapointCounter].VDI_6_12;
								if (FL_Datapoints[FLDatapointCounter].mark_style == "strikethrough")
								{
									VDI_6_12.Attribute("FontDecoration").Value = "Strikethrough";
								}
								if (FL_Datapoints[FLDatapointCounter].mark_fill != null)
								{
									VDI_6_12.Attribute("FillColor").Value = FL_Datapoints[FLDatapointCounter].mark_fill.ToString();
								}

								if (FL_Datapoints[FLDatapointCounter].mark_stroke != null)
								{
									VDI_6_12.Attribute("StrokeColor").Value = FL_Datapoints[FLDatapointCounter].mark_stroke.ToString();
								}
							}

							var VDI_6_13 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_6_13");
							if (VDI_6_13 != null)
							{
								VDI_6_13.Attribute("Name").Value = "";
								VDI_6_13.Attribute("Text").Value = FL_Datapoints[FLDatapointCounter].VDI_6_13 == "0" ? "" : FL_Datapoints[FLDatapointCounter].VDI_6_13;
								if (FL_Datapoints[FLDatapointCounter].mark_style == "strikethrough")
								{
									VDI_6_13.Attribute("FontDecoration").Value = "Strikethrough";
								}
								if (FL_Datapoints[FLDatapointCounter].mark_fill != null)
								{
									VDI_6_13.Attribute("FillColor").Value = FL_Datapoints[FLDatapointCounter].mark_fill.ToString();
								}

								if (FL_Datapoints[FLDatapointCounter].mark_stroke != null)
								{
									VDI_6_13.Attribute("StrokeColor").Value = FL_Datapoints[FLDatapointCounter].mark_stroke.ToString();
								}
							}

							// Group 7 takes the datapoint's four values VDI_7_1 to VDI_7_4.
							var VDI_7_1 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_7_1");
							if (VDI_7_1 != null)
							{
								VDI_7_1.Attribute("Name").Value = "";
								VDI_7_1.Attribute("Text").Value = FL_Datapoints[FLDatapointCounter].VDI_7_1 == "0" ? "" : FL_Datapoints[FLDatapointCounter].VDI_7_1;
								if (FL_Datapoints[FLDatapointCounter].mark_style == "strikethrough")
								{
									VDI_7_1.Attribute("FontDecoration").Value = "Strikethrough";
								}
								if (FL_Datapoints[FLDatapointCounter].mark_fill != null)
								{
									VDI_7_1.Attribute("FillColor").Value = FL_Datapoints[FLDatapointCounter].mark_fill.ToString();
								}

								if (FL_Datapoints[FLDatapointCounter].mark_stroke != null)
								{
									VDI_7_1.Attribute("StrokeColor").Value = FL_Datapoints[FLDatapointCounter].mark_stroke.ToString();
								}
							}

							var VDI_7_2 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_7_2");
							if (VDI_7_2 != null)
							{
								VDI_7_2.Attribute("Name").Value = "";
								VDI_7_2.Attribute("Text").Value = FL_Datapoints[FLDatapointCounter].VDI_7_2 == "0" ? "" : FL_Datapoints[FLDatapointCounter].VDI_7_2;
								if (FL_Datapoints[FLDatapointCounter].mark_style == "strikethrough")
								{
									VDI_7_2.Attribute("FontDecoration").Value = "Strikethrough";
								}
								if (FL_Datapoints[FLDatapointCounter].mark_fill != null)
								{
									VDI_7_2.Attribute("FillColor").Value = FL_Datapoints[FLDatapointCounter].mark_fill.ToString();
								}

								if (FL_Datapoints[FLDatapointCounter].mark_stroke != null)
								{
									VDI_7_2.Attribute("StrokeColor").Value = FL_Datapoints[FLDatapointCounter].mark_stroke.ToString();
								}
							}

							var VDI_7_3 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_7_3");
							if (VDI_7_3 != null)
							{
								VDI_7_3.Attribute("Name").Value = "";
								VDI_7_3.Attribute("Text").Value = FL_Datapoints[FLDatapointCounter].VDI_7_3 == "0" ? "" : FL_Datapoints[FLDatapointCounter].VDI_7_3;
								if (FL_Datapoints[FLDatapointCounter].mark_style == "strikethrough")
								{
									VDI_7_3.Attribute("FontDecoration").Value = "Strikethrough";
								}
								if (FL_Datapoints[FLDatapointCounter].mark_fill != null)
								{
									VDI_7_3.Attribute("FillColor").Value = FL_Datapoints[FLDatapointCounter].mark_fill.ToString();
								}

								if (FL_Datapoints[FLDatapointCounter].mark_stroke != null)
								{
									VDI_7_3.Attribute("StrokeColor").Value = FL_Datapoints[FLDatapointCounter].mark_stroke.ToString();
								}
							}

							var VDI_7_4 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_7_4");
							if (VDI_7_4 != null)
							{
								VDI_7_4.Attribute("Name").Value = "";
								VDI_7_4.Attribute("Text").Value = FL_Datapoints[FLDatapointCounter].VDI_7_4 == "0" ? "" : FL_Datapoints[FLDatapointCounter].VDI_7_4;
								if (FL_Datapoints[FLDatapointCounter].mark_style == "strikethrough")
								{
									VDI_7_4.Attribute("FontDecoration").Value = "Strikethrough";
								}
								if (FL_Datapoints[FLDatapointCounter].mark_fill != null)
								{
									VDI_7_4.Attribute("FillColor").Value = FL_Datapoints[FLDatapointCounter].mark_fill.ToString();
								}

								if (FL_Datapoints[FLDatapointCounter].mark_stroke != null)
								{
									VDI_7_4.Attribute("StrokeColor").Value = FL_Datapoints[FLDatapointCounter].mark_stroke.ToString();
								}
							}

							// Group 8 is the last group written before this row's values are added
							// to the totals.
							var VDI_8_1 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_8_1");
							if (VDI_8_1 != null)
							{
								VDI_8_1.Attribute("Name").Value = "";
								VDI_8_1.Attribute("Text").Value = FL_Datapoints[FLDatapointCounter].VDI_8_1 == "0" ? "" : FL_Datapoints[FLDatapointCounter].VDI_8_1;
								if (FL_Datapoints[FLDatapointCounter].mark_style == "strikethrough")
								{
									VDI_8_1.Attribute("FontDecoration").Value = "Strikethrough";
								}
								if (FL_Datapoints[FLDatapointCounter].mark_fill != null)
								{
									VDI_8_1.Attribute("FillColor").Value = FL_Datapoints[FLDatapointCounter].mark_fill.ToString();
								}

								if (FL_Datapoints[FLDatapointCounter].mark_stroke != null)
								{
									VDI_8_1.Attribute("StrokeColor").Value = FL_Datapoints[FLDatapointCounter].mark_stroke.ToString();
								}
							}

							var VDI_8_2 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_8_2");
							if (VDI_8_2 != null)
							{
								VDI_8_2.Attribute("Name").Value = "";
								VDI_8_2.Attribute("Text").Value = FL_Datapoints[FLDatapointCounter].VDI_8_2 == "0" ? "" : FL_Datapoints[FLDatapointCounter].VDI_8_2;
								if (FL_Datapoints[FLDatapointCounter].mark_style == "strikethrough")
								{
									VDI_8_2.Attribute("FontDecoration").Value = "Strikethrough";
								}
								if (FL_Datapoints[FLDatapointCounter].mark_fill != null)
								{
									VDI_8_2.Attribute("FillColor").Value = FL_Datapoints[FLDatapointCounter].mark_fill.ToString();
								}

								if (FL_Datapoints[FLDatapointCounter].mark_stroke != null)
								{
									VDI_8_2.Attribute("StrokeColor").Value = FL_Datapoints[FLDatapointCounter].mark_stroke.ToString();
								}
							}

							var VDI_8_3 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_8_3");
							if (VDI_8_3 != null)
							{
								VDI_8_3.Attribute("Name").Value = "";
								VDI_8_3.Attribute("Text").Value = FL_Datapoints[FLDatapointCounter].VDI_8_3 == "0" ? "" : FL_Datapoints[FLDatapointCounter].VDI_8_3;
								if (FL_Datapoints[FLDatapointCounter].mark_style == "strikethrough")
								{
									VDI_8_3.Attribute("FontDecoration").Value = "Strikethrough";
								}
								if (FL_Datapoints[FLDatapointCounter].mark_fill != null)
								{
									VDI_8_3.Attribute("FillColor").Value = FL_Datapoints[FLDatapointCounter].mark_fill.ToString();
								}

								if (FL_Datapoints[FLDatapointCounter].mark_stroke != null)
								{
									VDI_8_3.Attribute("StrokeColor").Value = FL_Datapoints[FLDatapointCounter].mark_stroke.ToString();
								}
							}

							var VDI_8_4 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_8_4");
							if (VDI_8_4 != null)
							{
								VDI_8_4.Attribute("Name").Value = "";
								VDI_8_4.Attribute("Text").Value = FL_Datapoints[FLDatapointCounter].VDI_8_4 == "0" ? "" : FL_Datapoints[FLDatapointCounter].VDI_8_4;
								if (FL_Datapoints[FLDatapointCounter].mark_style == "strikethrough")
								{
									VDI_8_4.Attribute("FontDecoration").Value = "Strikethrough";
								}
								if (FL_Datapoints[FLDatapointCounter].mark_fill != null)
								{
									VDI_8_4.Attribute("FillColor").Value = FL_Datapoints[FLDatapointCounter].mark_fill.ToString();
								}

								if (FL_Datapoints[FLDatapointCounter].mark_stroke != null)
								{
									VDI_8_4.Attribute("StrokeColor").Value = FL_Datapoints[FLDatapointCounter].mark_stroke.ToString();
								}
							}

							// The row is added to the running totals only after it has been
							// written. This sheet's sum boxes, filled after the slot loop,
							// therefore include it.
							int DatapointValue;
							int SumValue;

							// int.TryParse sets the out value to 0 when parsing fails. Empty text,
							// null, a decimal such as "2.5" and numbers outside the int range all
							// add nothing. It accepts surrounding spaces and a leading sign, so "
							// 5" adds 5 and "-2" lowers the total. For example, a datapoint value
							// of "3" and a total of "40" give "43".
							int.TryParse(FL_Datapoints[FLDatapointCounter].VDI_1_1, out DatapointValue);
							// The total is read back from its string each time, so FL_Sum stays a
							// DatapointFL05 of strings, the form the carry-over and sum boxes read
							// directly.
							int.TryParse(FL_Sum.VDI_1_1, out SumValue);
							// For an int, ToString yields plain digits with a leading minus for
							// negatives. From here on each total is an integer string, so the next
							// parse reads it back exactly.
							FL_Sum.VDI_1_1 = (DatapointValue + SumValue).ToString();

							int.TryParse(FL_Datapoints[FLDatapointCounter].VDI_1_2, out DatapointValue);
							int.TryParse(FL_Sum.VDI_1_2, out SumValue);
							FL_Sum.VDI_1_2 = (DatapointValue + SumValue).ToString();

							int.TryParse(FL_Datapoints[FLDatapointCounter].VDI_1_3, out DatapointValue);
							int.TryParse(FL_Sum.VDI_1_3, out SumValue);
							FL_Sum.VDI_1_3 = (DatapointValue + SumValue).ToString();

							int.TryParse(FL_Datapoints[FLDatapointCounter].VDI_1_4, out DatapointValue);
							int.TryParse(FL_Sum.VDI_1_4, out SumValue);
							FL_Sum.VDI_1_4 = (DatapointValue + SumValue).ToString();

							int.TryParse(FL_Datapoints[FLDatapointCounter].VDI_1_5, out DatapointValue);
							int.TryParse(FL_Sum.VDI_1_5, out SumValue);
							FL_Sum.VDI_1_5 = (DatapointValue + SumValue).ToString();

							// Group 2 totals follow, field by field, with the same parse-and-add
							// step. Each total is independent of the others.
							int.TryParse(FL_Datapoints[FLDatapointCounter].VDI_2_1, out DatapointValue);
							int.TryParse(FL_Sum.VDI_2_1, out SumValue);
							FL_Sum.VDI_2_1 = (DatapointValue + SumValue).ToString();

							int.TryParse(FL_Datapoints[FLDatapointCounter].VDI_2_2, out DatapointValue);
							int.TryParse(FL_Sum.VDI_2_2, out SumValue);
							FL_Sum.VDI_2_2 = (DatapointValue + SumValue).ToString();

							int.TryParse(FL_Datapoints[FLDatapointCounter].VDI_2_3, out DatapointValue);
							int.TryParse(FL_Sum.VDI_2_3, out SumValue);
							FL_Sum.VDI_2_3 = (DatapointValue + SumValue).ToString();

							int.TryParse(FL_Datapoints[FLDatapointCounter].VDI_2_4, out DatapointValue);
							int.TryParse(FL_Sum.VDI_2_4, out SumValue);
							FL_Sum.VDI_2_4 = (DatapointValue + SumValue).ToString();

							int.TryParse(FL_Datapoints[FLDatapointCounter].VDI_2_5, out DatapointValue);
							int.TryParse(FL_Sum.VDI_2_5, out SumValue);
							FL_Sum.VDI_2_5 = (DatapointValue + SumValue).ToString();

							// Group 3 totals, six fields, VDI_3_1 to VDI_3_6.
							int.TryParse(FL_Datapoints[FLDatapointCounter].VDI_3_1, out DatapointValue);
							int.TryParse(FL_Sum.VDI_3_1, out SumValue);
							FL_Sum.VDI_3_1 = (DatapointValue + SumValue).ToString();

							int.TryParse(FL_Datapoints[FLDatapointCounter].VDI_3_2, out DatapointValue);
							int.TryParse(FL_Sum.VDI_3_2, out SumValue);
							FL_Sum.VDI_3_2 = (DatapointValue + SumValue).ToString();

							int.TryParse(FL_Datapoints[FLDatapointCounter].VDI_3_3, out DatapointValue);
							int.TryParse(FL_Sum.VDI_3_3, out SumValue);
							FL_Sum.VDI_3_3 = (DatapointValue + SumValue).ToString();

							int.TryParse(FL_Datapoints[FLDatapointCounter].VDI_3_4, out DatapointValue);
							int.TryParse(FL_Sum.VDI_3_4, out SumValue);
							FL_Sum.VDI_3_4 = (DatapointValue + SumValue).ToString();

							int.TryParse(FL_Datapoints[FLDatapointCounter].VDI_3_5, out DatapointValue);
							int.TryParse(FL_Sum.VDI_3_5, out SumValue);
							FL_Sum.VDI_3_5 = (DatapointValue + SumValue).ToString();

							int.TryParse(FL_Datapoints[FLDatapointCounter].VDI_3_6, out DatapointValue);
							int.TryParse(FL_Sum.VDI_3_6, out SumValue);
							FL_Sum.VDI_3_6 = (DatapointValue + SumValue).ToString();

							// Group 4 totals. Text such as "1,000" is rejected by the default
							// integer parse and adds 0, although the row box shows it as written.
							int.TryParse(FL_Datapoints[FLDatapointCounter].VDI_4_1, out DatapointValue);
							int.TryParse(FL_Sum.VDI_4_1, out SumValue);
							FL_Sum.VDI_4_1 = (DatapointValue + SumValue).ToString();

							int.TryParse(FL_Datapoints[FLDatapointCounter].VDI_4_2, out DatapointValue);
							int.TryParse(FL_Sum.VDI_4_2, out SumValue);
							FL_Sum.VDI_4_2 = (DatapointValue + SumValue).ToString();

							int.TryParse(FL_Datapoints[FLDatapointCounter].VDI_4_3, out DatapointValue);
							int.TryParse(FL_Sum.VDI_4_3, out SumValue);
							FL_Sum.VDI_4_3 = (DatapointValue + SumValue).ToString();

							int.TryParse(FL_Datapoints[FLDatapointCounter].VDI_4_4, out DatapointValue);
							int.TryParse(FL_Sum.VDI_4_4, out SumValue);
							FL_Sum.VDI_4_4 = (DatapointValue + SumValue).ToString();

							int.TryParse(FL_Datapoints[FLDatapointCounter].VDI_4_5, out DatapointValue);
							int.TryParse(FL_Sum.VDI_4_5, out SumValue);
							FL_Sum.VDI_4_5 = (DatapointValue + SumValue).ToString();

							// Group 5 totals, eight fields.
							int.TryParse(FL_Datapoints[FLDatapointCounter].VDI_5_1, out DatapointValue);
							int.TryParse(FL_Sum.VDI_5_1, out SumValue);
							FL_Sum.VDI_5_1 = (DatapointValue + SumValue).ToString();

							int.TryParse(FL_Datapoints[FLDatapointCounter].VDI_5_2, out DatapointValue);
							int.TryParse(FL_Sum.VDI_5_2, out SumValue);
							FL_Sum.VDI_5_2 = (DatapointValue + SumValue).ToString();

							int.TryParse(FL_Datapoints[FLDatapointCounter].VDI_5_3, out DatapointValue);
							int.TryParse(FL_Sum.VDI_5_3, out SumValue);
							FL_Sum.VDI_5_3 = (DatapointValue + SumValue).ToString();

							int.TryParse(FL_Datapoints[FLDatapointCounter].VDI_5_4, out DatapointValue);
							int.TryParse(FL_Sum.VDI_5_4, out SumValue);
							FL_Sum.VDI_5_4 = (DatapointValue + SumValue).ToString();

							int.TryParse(FL_Datapoints[FLDatapointCounter].VDI_5_5, out DatapointValue);
							int.TryParse(FL_Sum.VDI_5_5, out SumValue);
							FL_Sum.VDI_5_5 = (DatapointValue + SumValue).ToString();

							int.TryParse(FL_Datapoints[FLDatapointCounter].VDI_5_6, out DatapointValue);
							int.TryParse(FL_Sum.VDI_5_6, out SumValue);
							FL_Sum.VDI_5_6 = (DatapointValue + SumValue).ToString();

							int.TryParse(FL_Datapoints[FLDatapointCounter].VDI_5_7, out DatapointValue);
							int.TryParse(FL_Sum.VDI_5_7, out SumValue);
							FL_Sum.VDI_5_7 = (DatapointValue + SumValue).ToString();

							int.TryParse(FL_Datapoints[FLDatapointCounter].VDI_5_8, out DatapointValue);
							int.TryParse(FL_Sum.VDI_5_8, out SumValue);
							FL_Sum.VDI_5_8 = (DatapointValue + SumValue).ToString();

							// Group 6 totals, thirteen fields, the widest group.
							int.TryParse(FL_Datapoints[FLDatapointCounter].VDI_6_1, out DatapointValue);
							int.TryParse(FL_Sum.VDI_6_1, out SumValue);
							FL_Sum.VDI_6_1 = (DatapointValue + SumValue).ToString();

							int.TryParse(FL_Datapoints[FLDatapointCounter].VDI_6_2, out DatapointValue);
							int.TryParse(FL_Sum.VDI_6_2, out SumValue);
							FL_Sum.VDI_6_2 = (DatapointValue + SumValue).ToString();

							int.TryParse(FL_Datapoints[FLDatapointCounter].VDI_6_3, out DatapointValue);
							int.TryParse(FL_Sum.VDI_6_3, out SumValue);
							FL_Sum.VDI_6_3 = (DatapointValue + SumValue).ToString();

							int.TryParse(FL_Datapoints[FLDatapointCounter].VDI_6_4, out DatapointValue);
							int.TryParse(FL_Sum.VDI_6_4, out SumValue);
							FL_Sum.VDI_6_4 = (DatapointValue + SumValue).ToString();

							int.TryParse(FL_Datapoints[FLDatapointCounter].VDI_6_5, out DatapointValue);
							int.TryParse(FL_Sum.VDI_6_5, out SumValue);
							FL_Sum.VDI_6_5 = (DatapointValue + SumValue).ToString();

							int.TryParse(FL_Datapoints[FLDatapointCounter].VDI_6_6, out DatapointValue);
							int.TryParse(FL_Sum.VDI_6_6, out SumValue);
							FL_Sum.VDI_6_6 = (DatapointValue + SumValue).ToString();

							int.TryParse(FL_Datapoints[FLDatapointCounter].VDI_6_7, out DatapointValue);
							int.TryParse(FL_Sum.VDI_6_7, out SumValue);
							FL_Sum.VDI_6_7 = (DatapointValue + SumValue).ToString();

							int.TryParse(FL_Datapoints[FLDatapointCounter].VDI_6_8, out DatapointValue);
							int.TryParse(FL_Sum.VDI_6_8, out SumValue);
							FL_Sum.VDI_6_8 = (DatapointValue + SumValue).ToString();

							int.TryParse(FL_Datapoints[FLDatapointCounter].VDI_6_9, out DatapointValue);
							int.TryParse(FL_Sum.VDI_6_9, out SumValue);
							FL_Sum.VDI_6_9 = (DatapointValue + SumValue).ToString();

							int.TryParse(FL_Datapoints[FLDatapointCounter].VDI_6_10, out DatapointValue);
							int.TryParse(FL_Sum.VDI_6_10, out SumValue);
							FL_Sum.VDI_6_10 = (DatapointValue + SumValue).ToString();

							int.TryParse(FL_Datapoints[FLDatapointCounter].VDI_6_11, out DatapointValue);
							int.TryParse(FL_Sum.VDI_6_11, out SumValue);
							FL_Sum.VDI_6_11 = (DatapointValue + SumValue).ToString();

							int.TryParse(FL_Datapoints[FLDatapointCounter].VDI_6_12, out DatapointValue);
							int.TryParse(FL_Sum.VDI_6_12, out SumValue);
							FL_Sum.VDI_6_12 = (DatapointValue + SumValue).ToString();

							int.TryParse(FL_Datapoints[FLDatapointCounter].VDI_6_13, out DatapointValue);
							int.TryParse(FL_Sum.VDI_6_13, out SumValue);
							FL_Sum.VDI_6_13 = (DatapointValue + SumValue).ToString();

							// Group 7 totals, four fields.
							int.TryParse(FL_Datapoints[FLDatapointCounter].VDI_7_1, out DatapointValue);
							int.TryParse(FL_Sum.VDI_7_1, out SumValue);
							FL_Sum.VDI_7_1 = (DatapointValue + SumValue).ToString();

							int.TryParse(FL_Datapoints[FLDatapointCounter].VDI_7_2, out DatapointValue);
							int.TryParse(FL_Sum.VDI_7_2, out SumValue);
							FL_Sum.VDI_7_2 = (DatapointValue + SumValue).ToString();

							int.TryParse(FL_Datapoints[FLDatapointCounter].VDI_7_3, out DatapointValue);
							int.TryParse(FL_Sum.VDI_7_3, out SumValue);
							FL_Sum.VDI_7_3 = (DatapointValue + SumValue).ToString();

							int.TryParse(FL_Datapoints[FLDatapointCounter].VDI_7_4, out DatapointValue);
							int.TryParse(FL_Sum.VDI_7_4, out SumValue);
							FL_Sum.VDI_7_4 = (DatapointValue + SumValue).ToString();

							// Group 8 totals close the accumulation for this datapoint.
							int.TryParse(FL_Datapoints[FLDatapointCounter].VDI_8_1, out DatapointValue);
							int.TryParse(FL_Sum.VDI_8_1, out SumValue);
							FL_Sum.VDI_8_1 = (DatapointValue + SumValue).ToString();

							int.TryParse(FL_Datapoints[FLDatapointCounter].VDI_8_2, out DatapointValue);
							int.TryParse(FL_Sum.VDI_8_2, out SumValue);
							FL_Sum.VDI_8_2 = (DatapointValue + SumValue).ToString();

							int.TryParse(FL_Datapoints[FLDatapointCounter].VDI_8_3, out DatapointValue);
							int.TryParse(FL_Sum.VDI_8_3, out SumValue);
							FL_Sum.VDI_8_3 = (DatapointValue + SumValue).ToString();

							int.TryParse(FL_Datapoints[FLDatapointCounter].VDI_8_4, out DatapointValue);
							int.TryParse(FL_Sum.VDI_8_4, out SumValue);
							FL_Sum.VDI_8_4 = (DatapointValue + SumValue).ToString();

							// Advanced only after a data row has been written and summed; the
							// carry-over branch leaves it alone. This is what keeps the next slot,
							// the next sheet's header and the pointer numbering in step.
							FLDatapointCounter++;
						}
					}
				}

				#region add FL_Sum Values

				// After all 24 slots, the sheet's sum boxes get the running totals. They are
				// cumulative, not per sheet: for 50 entries, sheet 1 shows the sums of indices 0
				// to 23, sheet 2 of 0 to 46 and sheet 3 of 0 to 49. The sum boxes use VDI_S_
				// names, so the row lookups never consume them.
				var FLSum_1_1 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_1_1");
				if (FLSum_1_1 != null)
				{
					FLSum_1_1.Attribute("Name").Value = "";
					// Totals of exactly "0" appear as empty boxes, matching how the row and
					// carry-over boxes are displayed.
					FLSum_1_1.Attribute("Text").Value = FL_Sum.VDI_1_1 == "0" ? "" : FL_Sum.VDI_1_1;
				}

				var FLSum_1_2 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_1_2");
				if (FLSum_1_2 != null)
				{
					FLSum_1_2.Attribute("Name").Value = "";
					FLSum_1_2.Attribute("Text").Value = FL_Sum.VDI_1_2 == "0" ? "" : FL_Sum.VDI_1_2;
				}

				var FLSum_1_3 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_1_3");
				if (FLSum_1_3 != null)
				{
					FLSum_1_3.Attribute("Name").Value = "";
					FLSum_1_3.Attribute("Text").Value = FL_Sum.VDI_1_3 == "0" ? "" : FL_Sum.VDI_1_3;
				}

				var FLSum_1_4 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_1_4");
				if (FLSum_1_4 != null)
				{
					FLSum_1_4.Attribute("Name").Value = "";
					FLSum_1_4.Attribute("Text").Value = FL_Sum.VDI_1_4 == "0" ? "" : FL_Sum.VDI_1_4;
				}

				var FLSum_1_5 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_1_5");
				if (FLSum_1_5 != null)
				{
					FLSum_1_5.Attribute("Name").Value = "";
					FLSum_1_5.Attribute("Text").Value = FL_Sum.VDI_1_5 == "0" ? "" : FL_Sum.VDI_1_5;
				}

				// Group 2 sums. Each sum name is looked up once per sheet, so a template with two
				// boxes named VDI_S_2_1 fills only the first in list order.
				var FLSum_2_1 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_2_1");
				if (FLSum_2_1 != null)
				{
					FLSum_2_1.Attribute("Name").Value = "";
					FLSum_2_1.Attribute("Text").Value = FL_Sum.VDI_2_1 == "0" ? "" : FL_Sum.VDI_2_1;
				}

				var FLSum_2_2 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_2_2");
				if (FLSum_2_2 != null)
				{
					FLSum_2_2.Attribute("Name").Value = "";
					FLSum_2_2.Attribute("Text").Value = FL_Sum.VDI_2_2 == "0" ? "" : FL_Sum.VDI_2_2;
				}

				var FLSum_2_3 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_2_3");
				if (FLSum_2_3 != null)
				{
					FLSum_2_3.Attribute("Name").Value = "";
					FLSum_2_3.Attribute("Text").Value = FL_Sum.VDI_2_3 == "0" ? "" : FL_Sum.VDI_2_3;
				}

				var FLSum_2_4 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_2_4");
				if (FLSum_2_4 != null)
				{
					FLSum_2_4.Attribute("Name").Value = "";
					FLSum_2_4.Attribute("Text").Value = FL_Sum.VDI_2_4 == "0" ? "" : FL_Sum.VDI_2_4;
				}

				var FLSum_2_5 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_2_5");
				if (FLSum_2_5 != null)
				{
					FLSum_2_5.Attribute("Name").Value = "";
					FLSum_2_5.Attribute("Text").Value = FL_Sum.VDI_2_5 == "0" ? "" : FL_Sum.VDI_2_5;
				}

				// Group 3 sums, six boxes.
				var FLSum_3_1 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_3_1");
				if (FLSum_3_1 != null)
				{
					FLSum_3_1.Attribute("Name").Value = "";
					FLSum_3_1.Attribute("Text").Value = FL_Sum.VDI_3_1 == "0" ? "" : FL_Sum.VDI_3_1;
				}

				var FLSum_3_2 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_3_2");
				if (FLSum_3_2 != null)
				{
					FLSum_3_2.Attribute("Name").Value = "";
					FLSum_3_2.Attribute("Text").Value = FL_Sum.VDI_3_2 == "0" ? "" : FL_Sum.VDI_3_2;
				}

				var FLSum_3_3 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_3_3");
				if (FLSum_3_3 != null)
				{
					FLSum_3_3.Attribute("Name").Value = "";
					FLSum_3_3.Attribute("Text").Value = FL_Sum.VDI_3_3 == "0" ? "" : FL_Sum.VDI_3_3;
				}

				var FLSum_3_4 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_3_4");
				if (FLSum_3_4 != null)
				{
					FLSum_3_4.Attribute("Name").Value = "";
					FLSum_3_4.Attribute("Text").Value = FL_Sum.VDI_3_4 == "0" ? "" : FL_Sum.VDI_3_4;
				}

				var FLSum_3_5 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_3_5");
				if (FLSum_3_5 != null)
				{
					FLSum_3_5.Attribute("Name").Value = "";
					FLSum_3_5.Attribute("Text").Value = FL_Sum.VDI_3_5 == "0" ? "" : FL_Sum.VDI_3_5;
				}

				var FLSum_3_6 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_3_6");
				if (FLSum_3_6 != null)
				{
					FLSum_3_6.Attribute("Name").Value = "";
					FLSum_3_6.Attribute("Text").Value = FL_Sum.VDI_3_6 == "0" ? "" : FL_Sum.VDI_3_6;
				}

				// Group 4 sums. When the whole list fits on one sheet, these boxes hold the grand
				// totals.
				var FLSum_4_1 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_4_1");
				if (FLSum_4_1 != null)
				{
					FLSum_4_1.Attribute("Name").Value = "";
					FLSum_4_1.Attribute("Text").Value = FL_Sum.VDI_4_1 == "0" ? "" : FL_Sum.VDI_4_1;
				}

				var FLSum_4_2 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_4_2");
				if (FLSum_4_2 != null)
				{
					FLSum_4_2.Attribute("Name").Value = "";
					FLSum_4_2.Attribute("Text").Value = FL_Sum.VDI_4_2 == "0" ? "" : FL_Sum.VDI_4_2;
				}

				var FLSum_4_3 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_4_3");
				if (FLSum_4_3 != null)
				{
					FLSum_4_3.Attribute("Name").Value = "";
					FLSum_4_3.Attribute("Text").Value = FL_Sum.VDI_4_3 == "0" ? "" : FL_Sum.VDI_4_3;
				}

				var FLSum_4_4 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_4_4");
				if (FLSum_4_4 != null)
				{
					FLSum_4_4.Attribute("Name").Value = "";
					FLSum_4_4.Attribute("Text").Value = FL_Sum.VDI_4_4 == "0" ? "" : FL_Sum.VDI_4_4;
				}

				var FLSum_4_5 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_4_5");
				if (FLSum_4_5 != null)
				{
					FLSum_4_5.Attribute("Name").Value = "";
					FLSum_4_5.Attribute("Text").Value = FL_Sum.VDI_4_5 == "0" ? "" : FL_Sum.VDI_4_5;
				}

				// Group 5 sums, eight boxes.
				var FLSum_5_1 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_5_1");
				if (FLSum_5_1 != null)
				{
					FLSum_5_1.Attribute("Name").Value = "";
					FLSum_5_1.Attribute("Text").Value = FL_Sum.VDI_5_1 == "0" ? "" : FL_Sum.VDI_5_1;
				}

				var FLSum_5_2 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_5_2");
				if (FLSum_5_2 != null)
				{
					FLSum_5_2.Attribute("Name").Value = "";
					FLSum_5_2.Attribute("Text").Value = FL_Sum.VDI_5_2 == "0" ? "" : FL_Sum.VDI_5_2;
				}

				var FLSum_5_3 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_5_3");
				if (FLSum_5_3 != null)
				{
					FLSum_5_3.Attribute("Name").Value = "";
					FLSum_5_3.Attribute("Text").Value = FL_Sum.VDI_5_3 == "0" ? "" : FL_Sum.VDI_5_3;
				}

				var FLSum_5_4 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_5_4");
				if (FLSum_5_4 != null)
				{
					FLSum_5_4.Attribute("Name").Value = "";
					FLSum_5_4.Attribute("Text").Value = FL_Sum.VDI_5_4 == "0" ? "" : FL_Sum.VDI_5_4;
				}

				var FLSum_5_5 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_5_5");
				if (FLSum_5_5 != null)
				{
					FLSum_5_5.Attribute("Name").Value = "";
					FLSum_5_5.Attribute("Text").Value = FL_Sum.VDI_5_5 == "0" ? "" : FL_Sum.VDI_5_5;
				}

				var FLSum_5_6 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_5_6");
				if (FLSum_5_6 != null)
				{
					FLSum_5_6.Attribute("Name").Value = "";
					FLSum_5_6.Attribute("Text").Value = FL_Sum.VDI_5_6 == "0" ? "" : FL_Sum.VDI_5_6;
				}

				var FLSum_5_7 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_5_7");
				if (FLSum_5_7 != null)
				{
					FLSum_5_7.Attribute("Name").Value = "";
					FLSum_5_7.Attribute("Text").Value = FL_Sum.VDI_5_7 == "0" ? "" : FL_Sum.VDI_5_7;
				}

				var FLSum_5_8 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_5_8");
				if (FLSum_5_8 != null)
				{
					FLSum_5_8.Attribute("Name").Value = "";
					FLSum_5_8.Attribute("Text").Value = FL_Sum.VDI_5_8 == "0" ? "" : FL_Sum.VDI_5_8;
				}

				// Group 6 sums, thirteen boxes.
				var FLSum_6_1 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_6_1");
				if (FLSum_6_1 != null)
				{
					FLSum_6_1.Attribute("Name").Value = "";
					FLSum_6_1.Attribute("Text").Value = FL_Sum.VDI_6_1 == "0" ? "" : FL_Sum.VDI_6_1;
				}

				var FLSum_6_2 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_6_2");
				if (FLSum_6_2 != null)
				{
					FLSum_6_2.Attribute("Name").Value = "";
					FLSum_6_2.Attribute("Text").Value = FL_Sum.VDI_6_2 == "0" ? "" : FL_Sum.VDI_6_2;
				}

				var FLSum_6_3 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_6_3");
				if (FLSum_6_3 != null)
				{
					FLSum_6_3.Attribute("Name").Value = "";
					FLSum_6_3.Attribute("Text").Value = FL_Sum.VDI_6_3 == "0" ? "" : FL_Sum.VDI_6_3;
				}

				var FLSum_6_4 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_6_4");
				if (FLSum_6_4 != null)
				{
					FLSum_6_4.Attribute("Name").Value = "";
					FLSum_6_4.Attribute("Text").Value = FL_Sum.VDI_6_4 == "0" ? "" : FL_Sum.VDI_6_4;
				}

				var FLSum_6_5 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_6_5");
				if (FLSum_6_5 != null)
				{
					FLSum_6_5.Attribute("Name").Value = "";
					FLSum_6_5.Attribute("Text").Value = FL_Sum.VDI_6_5 == "0" ? "" : FL_Sum.VDI_6_5;
				}

				var FLSum_6_6 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_6_6");
				if (FLSum_6_6 != null)
				{
					FLSum_6_6.Attribute("Name").Value = "";
					FLSum_6_6.Attribute("Text").Value = FL_Sum.VDI_6_6 == "0" ? "" : FL_Sum.VDI_6_6;
				}

				var FLSum_6_7 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_6_7");
				if (FLSum_6_7 != null)
				{
					FLSum_6_7.Attribute("Name").Value = "";
					FLSum_6_7.Attribute("Text").Value = FL_Sum.VDI_6_7 == "0" ? "" : FL_Sum.VDI_6_7;
				}

				var FLSum_6_8 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_6_8");
				if (FLSum_6_8 != null)
				{
					FLSum_6_8.Attribute("Name").Value = "";
					FLSum_6_8.Attribute("Text").Value = FL_Sum.VDI_6_8 == "0" ? "" : FL_Sum.VDI_6_8;
				}

				var FLSum_6_9 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_6_9");
				if (FLSum_6_9 != null)
				{
					FLSum_6_9.Attribute("Name").Value = "";
					FLSum_6_9.Attribute("Text").Value = FL_Sum.VDI_6_9 == "0" ? "" : FL_Sum.VDI_6_9;
				}

				var FLSum_6_10 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_6_10");
				if (FLSum_6_10 != null)
				{
					FLSum_6_10.Attribute("Name").Value = "";
					FLSum_6_10.Attribute("Text").Value = FL_Sum.VDI_6_10 == "0" ? "" : FL_Sum.VDI_6_10;
				}

				var FLSum_6_11 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_6_11");
				if (FLSum_6_11 != null)
				{
					FLSum_6_11.Attribute("Name").Value = "";
					FLSum_6_11.Attribute("Text").Value = FL_Sum.VDI_6_11 == "0" ? "" : FL_Sum.VDI_6_11;
				}

				var FLSum_6_12 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_6_12");
				if (FLSum_6_12 != null)
				{
					FLSum_6_12.Attribute("Name").Value = "";
					FLSum_6_12.Attribute("Text").Value = FL_Sum.VDI_6_12 == "0" ? "" : FL_Sum.VDI_6_12;
				}

				var FLSum_6_13 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_6_13");
				if (FLSum_6_13 != null)
				{
					FLSum_6_13.Attribute("Name").Value = "";
					FLSum_6_13.Attribute("Text").Value = FL_Sum.VDI_6_13 == "0" ? "" : FL_Sum.VDI_6_13;
				}

				// Group 7 sums, four boxes.
				var FLSum_7_1 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_7_1");
				if (FLSum_7_1 != null)
				{
					FLSum_7_1.Attribute("Name").Value = "";
					FLSum_7_1.Attribute("Text").Value = FL_Sum.VDI_7_1 == "0" ? "" : FL_Sum.VDI_7_1;
				}

				var FLSum_7_2 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_7_2");
				if (FLSum_7_2 != null)
				{
					FLSum_7_2.Attribute("Name").Value = "";
					FLSum_7_2.Attribute("Text").Value = FL_Sum.VDI_7_2 == "0" ? "" : FL_Sum.VDI_7_2;
				}

				var FLSum_7_3 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_7_3");
				if (FLSum_7_3 != null)
				{
					FLSum_7_3.Attribute("Name").Value = "";
					FLSum_7_3.Attribute("Text").Value = FL_Sum.VDI_7_3 == "0" ? "" : FL_Sum.VDI_7_3;
				}

				var FLSum_7_4 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_7_4");
				if (FLSum_7_4 != null)
				{
					FLSum_7_4.Attribute("Name").Value = "";
					FLSum_7_4.Attribute("Text").Value = FL_Sum.VDI_7_4 == "0" ? "" : FL_Sum.VDI_7_4;
				}

				// Group 8 sums close the sheet. The names VDI_S_1_1 to VDI_S_8_4 give one sum box
				// to each of the fifty row columns.
				var FLSum_8_1 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_8_1");
				if (FLSum_8_1 != null)
				{
					FLSum_8_1.Attribute("Name").Value = "";
					FLSum_8_1.Attribute("Text").Value = FL_Sum.VDI_8_1 == "0" ? "" : FL_Sum.VDI_8_1;
				}

				var FLSum_8_2 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_8_2");
				if (FLSum_8_2 != null)
				{
					FLSum_8_2.Attribute("Name").Value = "";
					FLSum_8_2.Attribute("Text").Value = FL_Sum.VDI_8_2 == "0" ? "" : FL_Sum.VDI_8_2;
				}

				var FLSum_8_3 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_8_3");
				if (FLSum_8_3 != null)
				{
					FLSum_8_3.Attribute("Name").Value = "";
					FLSum_8_3.Attribute("Text").Value = FL_Sum.VDI_8_3 == "0" ? "" : FL_Sum.VDI_8_3;
				}

				var FLSum_8_4 = Evaluation.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_8_4");
				if (FLSum_8_4 != null)
				{
					FLSum_8_4.Attribute("Name").Value = "";
					FLSum_8_4.Attribute("Text").Value = FL_Sum.VDI_8_4 == "0" ? "" : FL_Sum.VDI_8_4;
				}

				#endregion

				// Writes the edited tree back over the per-sheet copy, the file the tree node
				// added earlier refers to by ID. Filled boxes are saved with an empty Name, so the
				// saved file no longer carries those names.
				XMLdoc?.Save(G_ProjectCache.G.Path + "\\XFilesProject\\" + ProjectFL.ID + ".xml");
				// Arms the carry-over for the next sheet and makes the header condition true
				// there. After the final sheet it has no effect.
				FirstSheet = true;
				FLCounter++;
			}
			#endregion
		}
	}
}
#endregion

/*
 * Implements the project tree's actions: pasting a copied XML set of elements, components and
 * descriptions into a room under new ids, and printing a tree node to PDF, SVG or HTML with nested
 * bookmarks. For PDF output it can also compress the file and add in-document jump links. It also
 * opens the project folder, backs up the database, and exchanges room and component data with
 * Excel. Transfer_Executed rewrites every Guid it can map, so references inside the copy point at
 * the new rows, before anything is inserted. Print_Click renders pages through the recursive
 * Print_Executed and saves the document, then runs Print_Compress before Print_Jumps, because the
 * jump pass reloads whatever file the compressor wrote. Most handlers show a wait cursor and
 * report caught exceptions in a CustomMessageBox with the full exception text.
 */
using Newtonsoft.Json;
using BELDANOR.Cache;
using BELDANOR.Helper;
using BELDANOR.Sql;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace BELDANOR.Project
{
    public partial class ProjectDatabase : Page
    {
        /// <summary>
        /// Pastes CopyString into Room. The string must be XML whose root has children named item,
        /// element_normal, component and description. Every element, description and component is
        /// re-parented to Room.Uid. Each element gets a fresh Guid. A description or component
        /// whose Uid is a Guid takes the new Guid of the element that had the same old Uid, so the
        /// element, its description and its component stay paired. For example, an element with old
        /// id A and new id B turns a component with Uid A into B.
        /// </summary>
        private void Transfer_Executed(Items.xRoomPage Room, string CopyString)
        {
            Mouse.OverrideCursor = Cursors.Wait;
            try
            {
                if (string.IsNullOrEmpty(CopyString))
                { return; }

                // Malformed XML throws here, and the exception is reported by the catch at the end
                // of the method.
                var loadedElement = System.Xml.Linq.XElement.Load(new StringReader(CopyString));
                if (loadedElement == null)
                { return; }

                List<SqlItem> Items = new List<SqlItem>();
                foreach (System.Xml.Linq.XElement element_item in loadedElement.Elements("item"))
                { Items.Add(new SqlItem(element_item)); }

                List<SqlElement> Elements = new List<SqlElement>();
                foreach (System.Xml.Linq.XElement element_normal in loadedElement.Elements("element_normal"))
                { Elements.Add(new SqlElement(element_normal)); }

                List<SqlComponent> Components = new List<SqlComponent>();
                foreach (System.Xml.Linq.XElement component_item in loadedElement.Elements("component"))
                { Components.Add(new SqlComponent(component_item)); }

                List<SqlDescription> Comments = new List<SqlDescription>();
                foreach (System.Xml.Linq.XElement description_item in loadedElement.Elements("description"))
                { Comments.Add(new SqlDescription(description_item)); }

                // Maps each copied element's old id to its new one. Uids that are not in Guid form
                // keep their value and are not recorded. A duplicate old id makes Add throw, which
                // aborts the paste before any insert.
                Dictionary<Guid, Guid> elementsDict = new Dictionary<Guid, Guid>();
                foreach (var item in Elements)
                {
                    item.Pid = Room.Uid;
                    if (IsGuid(item.Uid))
                    {
                        var newGuid = Guid.NewGuid();
                        var oldGuid = new Guid(item.Uid);
                        elementsDict.Add(oldGuid, newGuid);
                        item.Uid = newGuid.ToString();
                    }
                }
                // A description Uid that is a Guid but belongs to no copied element is missing
                // from elementsDict. The indexer then throws KeyNotFoundException and nothing is
                // inserted.
                foreach (var item in Comments)
                {
                    item.Pid = Room.Uid;
                    if (IsGuid(item.Uid))
                    {
                        Guid.Parse(item.Uid);
                        var newGuid = elementsDict[new Guid(item.Uid)];
                        item.Uid = newGuid.ToString();
                    }
                }

                // datapointDict collects old-to-new pairs for both component ids and datapoint
                // ids, and the port pass below resolves X00 against it. wireDict holds only wire
                // ids and is used for wire X06.
                Dictionary<Guid, Guid> datapointDict = new Dictionary<Guid, Guid>();
                Dictionary<Guid, Guid> wireDict = new Dictionary<Guid, Guid>();
                foreach (var item in Components)
                {
                    item.Pid = Room.Uid;
                    if (IsGuid(item.Uid))
                    {
                        var oldGuid = Guid.Parse(item.Uid);
                        // The component reuses its element's new id, just as the descriptions did
                        // above, so it must have a matching copied element.
                        var newGuid = elementsDict[new Guid(item.Uid)];
                        datapointDict.Add(oldGuid, newGuid);
                        item.Uid = newGuid.ToString();
                    }

                    // item.Uid has already been replaced at this point, so every child's Cid
                    // receives the component's new id and not the copied one.
                    foreach (var datapoint in item.Datapoints)
                    {
                        var oldGuid = Guid.Parse(datapoint.Uid);
                        var newGuid = Guid.NewGuid();
                        datapointDict.Add(oldGuid, newGuid);
                        datapoint.Pid = item.Pid;
                        datapoint.Cid = item.Uid;
                        datapoint.Uid = newGuid.ToString();
                    }

                    foreach (var wire in item.Wires)
                    {
                        var oldGuid = Guid.Parse(wire.Uid);
                        var newGuid = Guid.NewGuid();
                        wireDict.Add(oldGuid, newGuid);
                        wire.Pid = item.Pid;
                        wire.Cid = item.Uid;
                        wire.Uid = newGuid.ToString();
                    }

                    // Interfaces, ports and articles get fresh ids but are not recorded, because
                    // no field in the copy is remapped to them.
                    foreach (var xinterface in item.Interfaces)
                    {
                        xinterface.Pid = item.Pid;
                        xinterface.Cid = item.Uid;
                        xinterface.Uid = Guid.NewGuid().ToString();
                    }

                    foreach (var port in item.Ports)
                    {
                        port.Pid = item.Pid;
                        port.Cid = item.Uid;
                        port.Uid = Guid.NewGuid().ToString();
                    }

                    foreach (var article in item.Articles)
                    {
                        article.Pid = item.Pid;
                        article.Cid = item.Uid;
                        article.Uid = Guid.NewGuid().ToString();
                    }

                    foreach (var article in item.AdditionalArticles)
                    {
                        article.Pid = item.Pid;
                        article.Cid = item.Uid;
                        article.Uid = Guid.NewGuid().ToString();
                    }
                }
                // This runs as a separate pass after all components are renumbered, so a port in
                // one component can resolve a datapoint that belongs to another component later in
                // the list.
                foreach (var item in Components)
                {
                    foreach (var port in item.Ports)
                    {
                        // X00 holds either brace-wrapped Guids or one bare Guid. For example,
                        // "{a}{b}" where only a maps to a2 becomes "{a2}". A bare Guid with no
                        // mapping becomes empty, and text that is neither form stays unchanged.
                        // Guid.Parse throws on any braced piece that is not a Guid.
                        if (port.X00.Length > 0)
                        {
                            if (port.X00.Contains("{"))
                            {
                                List<string> variables = new List<string>();
                                foreach (var singleGUID in ExtractFromString(port.X00, "{", "}"))
                                {
                                    var guid = Guid.Parse(singleGUID);
                                    // Ids in braces that are not in the map are dropped, and only
                                    // mapped ones are written back.
                                    if (datapointDict.ContainsKey(guid))
                                    { variables.Add(datapointDict[guid].ToString()); }
                                }
                                port.X00 = "";
                                if (variables.Count > 0)
                                {
                                    foreach (var variable in variables)
                                    {
                                        port.X00 = port.X00 + "{" + variable + "}";
                                    }
                                }
                            }
                            else if (IsGuid(port.X00))
                            {
                                var oldGuid = Guid.Parse(port.X00);
                                if (datapointDict.ContainsKey(oldGuid))
                                { port.X00 = datapointDict[oldGuid].ToString(); }
                                else
                                { port.X00 = ""; }
                            }
                        }
                    }

                    // A wire's X06 that points at a wire inside the copy is moved to that wire's
                    // new id. A Guid outside the copy is cleared, so no pasted wire refers to the
                    // source rows.
                    foreach (var wire in item.Wires)
                    {
                        if (IsGuid(wire.X06))
                        {
                            var oldGuid = Guid.Parse(wire.X06);
                            if (wireDict.ContainsKey(oldGuid))
                            { wire.X06 = wireDict[oldGuid].ToString(); }
                            else
                            { wire.X06 = ""; }
                        }
                    }
                }

                // ##############################################
                if (!G_CacheResources.G.xItemResourceParameter.QuestionDisabled)
                {
                    // Unless QuestionDisabled is set, the pasted components, datapoints and wires
                    // get "?" written into X04, X03 and X01 respectively.
                    foreach (var item in Components)
                    {
                        item.X04 = "?";
                        item.Datapoints.ForEach(x => { x.X03 = "?"; });
                        item.Wires.ForEach(x => { x.X01 = "?"; });
                    }
                }
                // The inserts run only after all remapping is finished. Room.Components is
                // extended only when all three inserts return without throwing.
                SqlService.SqlDrawingInsertAll(G_CacheProject.G.Database, "elements_normal", Elements);
                SqlService.SqlInsertComponents(G_CacheProject.G.Database, Components);
                SqlService.SqlInsertDescriptions(G_CacheProject.G.Database, Comments);
                foreach (SqlComponent component in Components)
                { Room.Components.Add(new References.RefComponent(component)); }
            }
            catch (Exception ex)
            { Windows.CustomMessageBox.Show(Converters.LanguageConverter.ConvertInCode("Message.Error"), ex.ToString(), MessageBoxButton.OK, Windows.MessageBoxStyle.Error); }
            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// Toggled by Expand_Click. It is a plain auto-property, so change notification comes from
        /// the explicit OnPropertyChanged call in the handler.
        /// </summary>
        public bool ExpandChildren { get; set; }
        private void Expand_Click(object sender, RoutedEventArgs e)
        {
            if (ExpandChildren) { ExpandChildren = false; }
            else { ExpandChildren = true; }
            OnPropertyChanged(nameof(ExpandChildren));
            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// Exports the selected tree node to the file chosen in a save dialog. It renders pages,
        /// writes the chosen format and, for PDF only, offers compression and then adds jump links.
        /// If nothing is selected, it returns without showing a dialog.
        /// </summary>
        private void Print_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if ((Tree.SelectedItem is not IItem SelectedItem))
                { return; }

                var printDateTime = DateTime.Now;
                // The suggested file name is the node name, "_Schema_" and an eight-digit
                // year-month-day stamp.
                var printNow = string.Format("{0:yyyyMMdd}", printDateTime);

                System.Windows.Forms.SaveFileDialog saveFileDialog = new System.Windows.Forms.SaveFileDialog();
                saveFileDialog.InitialDirectory = "";
                saveFileDialog.Filter =
                    "PDF Document (.pdf)|*.pdf|" +
                    "Scalable Vector Graphics (.svg)|*.svg|" +
                    "HTML Document (.html)|*.html";
                saveFileDialog.Title = "Print";
                saveFileDialog.FilterIndex = 1;
                saveFileDialog.DefaultExt = ".pdf";
                saveFileDialog.FileName = SelectedItem.Name + "_Schema_" + printNow;
                saveFileDialog.RestoreDirectory = true;

                // With UseXFiles on, the dialog starts in the XFiles subfolder of the project
                // folder, and that folder is created first if it is missing.
                if (G_CacheResources.G.xItemResourceParameter.UseXFiles)
                {
                    string xFilesFolder = G_CacheProject.G.Folder + "\\XFiles\\";
                    if (!Directory.Exists(xFilesFolder)) { Directory.CreateDirectory(xFilesFolder); }
                    saveFileDialog.InitialDirectory = G_CacheProject.G.Folder + "\\XFiles";
                }
                if (saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // The extension comes from the selected filter, not from the typed name. For
                    // example, "plan.pdf" saved with the SVG filter becomes "plan.svg" in the same
                    // folder.
                    string fileName = new FileInfo(saveFileDialog.FileName).Name;
                    fileName = fileName.Substring(0, fileName.LastIndexOf("."));
                    switch (saveFileDialog.FilterIndex)
                    {
                        case 1: fileName += ".pdf"; break;
                        case 2: fileName += ".svg"; break;
                        case 3: fileName += ".html"; break;
                        default: fileName += ".pdf"; break;
                    }
                    fileName = Path.GetDirectoryName(saveFileDialog.FileName) + "\\" + fileName;
                    // Any existing file at the final path is deleted before rendering starts.
                    if (File.Exists(fileName)) { File.Delete(fileName); }

                    // Project and xAsp nodes are indexed with Index_Logic, and every other node
                    // with Index_Simple, before any page is rendered.
                    if (SelectedItem is Items.xProject || SelectedItem is Items.xAsp) { Index_Logic(SelectedItem); }
                    else { Index_Simple(SelectedItem); }

                    Spire.Pdf.PdfDocument document = new Spire.Pdf.PdfDocument();
                    Spire.Pdf.Bookmarks.PdfBookmark bookmark = document.Bookmarks.Add(SelectedItem.Name);
                    bookmark.Color = System.Drawing.Color.Black;
                    bookmark.DisplayStyle = Spire.Pdf.Bookmarks.PdfTextStyle.Bold;

                    // Print_Executed skips a node whose Printing is false, together with its whole
                    // subtree. The selected node is therefore forced on for this call and restored
                    // afterwards, while its descendants keep their own flags.
                    var oldPrinting = SelectedItem.Printing; SelectedItem.Printing = true;
                    Print_Executed(SelectedItem, document, bookmark);
                    SelectedItem.Printing = oldPrinting;

                    // Clears the designer drawing that the page rendering opened. Setting the wait
                    // cursor afterwards keeps it for the save and post-processing below.
                    Drawing_Clear_Executed();
                    Mouse.OverrideCursor = Cursors.Wait;

                    if (document.Pages.Count > 0)
                    {
                        // The root bookmark is pointed at the top-left corner of the last rendered
                        // page.
                        Spire.Pdf.General.PdfDestination dest = new Spire.Pdf.General.PdfDestination(document.Pages[document.Pages.Count - 1], new System.Drawing.PointF(0, 0));
                        bookmark.Destination = dest;
                        switch (saveFileDialog.FilterIndex)
                        {
                            case 1: document.SaveToFile(fileName, Spire.Pdf.FileFormat.PDF); break;
                            case 2: document.SaveToFile(fileName, Spire.Pdf.FileFormat.SVG); break;
                            case 3: document.SaveToFile(fileName, Spire.Pdf.FileFormat.HTML); break;
                            default: document.SaveToFile(fileName, Spire.Pdf.FileFormat.PDF); break;
                        }

                        // The document is closed here because compression and jump linking both
                        // work on the saved file, not on this object.
                        document.Close();

                        // Indizes abfragen
                        List<References.PageReference> editorPages = new List<References.PageReference>();
                        // Collects the page references that Print_Jumps uses to resolve "KEY/n"
                        // style references into absolute page numbers.
                        GetPagesIndex(SelectedItem, editorPages);

                        // Only PDF output gets the extra passes, and SVG and HTML are left as
                        // saved. Answering yes compresses images and fonts, and answering no
                        // compresses fonts only. The jump pass always comes second, because it
                        // reloads the file the compressor wrote.
                        if (saveFileDialog.FilterIndex == 1)
                        {
                            if (Windows.CustomMessageBox.Show(Converters.LanguageConverter.ConvertInCode("Message.Question"), Converters.LanguageConverter.ConvertInCode("Message.QuestionCompressFile"), MessageBoxButton.YesNo, Windows.MessageBoxStyle.Question) == MessageBoxResult.Yes)
                            {
                                // PDF komprimieren
                                Print_Compress(fileName, true, true);
                                // Jump-Tags setzen
                                Print_Jumps(fileName, editorPages);
                            }
                            else
                            {
                                // PDF komprimieren
                                Print_Compress(fileName, false, true);
                                // Jump-Tags setzen
                                Print_Jumps(fileName, editorPages);
                            }
                        }

                        // PDF öffnen

                        Mouse.OverrideCursor = null;
                        // Opens the file with its shell association. A Win32Exception, such as
                        // when no application is registered for the file type, is swallowed.
                        if (Windows.CustomMessageBox.Show(Converters.LanguageConverter.ConvertInCode("Message.Question"), Converters.LanguageConverter.ConvertInCode("Message.QuestionOpenFile"), MessageBoxButton.YesNo, Windows.MessageBoxStyle.Question) == MessageBoxResult.Yes)
                        { try { Process.Start(new ProcessStartInfo(fileName) { UseShellExecute = true }); } catch (System.ComponentModel.Win32Exception) { } }
                    }
                    else
                    {
                        // Reached when no page was appended. This happens when every reachable
                        // node has Printing off, or when the node is neither a page nor one of the
                        // folder types Print_Executed descends into.
                        Windows.CustomMessageBox.Show(Converters.LanguageConverter.ConvertInCode("Message.Information"), Converters.LanguageConverter.ConvertInCode("Message.NoPagesToPrint"), MessageBoxButton.YesNo, Windows.MessageBoxStyle.Information);
                    }
                }
            }
            catch (Exception ex)
            {
                // The cursor is reset before the error box, because the wait cursor may have been
                // set above.
                Mouse.OverrideCursor = null;
                Windows.CustomMessageBox.Show(Converters.LanguageConverter.ConvertInCode("Message.Error"), ex.ToString(), MessageBoxButton.OK, Windows.MessageBoxStyle.Error);
            }
        }

        /// <summary>
        /// Walks the tree depth-first in Children order, so the page order in the output follows
        /// the tree order. An IItemPage becomes one appended page with a bookmark under the parent
        /// bookmark. The listed folder and container types get a bookmark and recurse. Any other
        /// node type adds nothing, and neither do its children.
        /// </summary>
        private void Print_Executed(IItem ItemToSearch, Spire.Pdf.PdfDocument Document, Spire.Pdf.Bookmarks.PdfBookmark Bookmark)
        {
            if (ItemToSearch.Printing)
            {
                if (ItemToSearch is IItemPage)
                {
                    string PageName = ItemToSearch.Name;
                    // The description is shown only when it is longer than one character. For
                    // example, Name "Plan" with Description "GF" gives "Plan  [GF]".
                    if (ItemToSearch.Description.Length > 1) { PageName = ItemToSearch.Name + "  [" + ItemToSearch.Description + "]"; }
                    Spire.Pdf.Bookmarks.PdfBookmark bookmark = Bookmark.Add(PageName);
                    bookmark.Color = System.Drawing.Color.Black;
                    bookmark.DisplayStyle = Spire.Pdf.Bookmarks.PdfTextStyle.Bold;

                    // The page is opened in the designer window immediately before that window's
                    // Board_Print result is appended. That order ties each bookmark to the drawing
                    // of its own node.
                    Drawing_Open_Executed(ItemToSearch, true);
                    Document.AppendPage(G_CacheWindows.G.WindowDesigner.Board_Print());

                    // The just-appended page is always the last one, so the bookmark targets its
                    // top-left corner.
                    Spire.Pdf.General.PdfDestination dest = new Spire.Pdf.General.PdfDestination(Document.Pages[Document.Pages.Count - 1], new System.Drawing.PointF(0, 0));
                    bookmark.Destination = dest;
                }
                else if (ItemToSearch is Items.xSystemFolder || ItemToSearch is Items.xRoomFolder || ItemToSearch is Items.xIndexFolder || ItemToSearch is Items.xEvaluationFolder || ItemToSearch is Items.xAsp || ItemToSearch is Items.xBundle || ItemToSearch is Items.xProject)
                {
                    string FolderPageName = ItemToSearch.Name;
                    if (ItemToSearch.Description.Length > 1) { FolderPageName = ItemToSearch.Name + "  [" + ItemToSearch.Description + "]"; }
                    Spire.Pdf.Bookmarks.PdfBookmark bookmark = Bookmark.Add(FolderPageName);
                    bookmark.Color = System.Drawing.Color.Black;
                    bookmark.DisplayStyle = Spire.Pdf.Bookmarks.PdfTextStyle.Bold;

                    foreach (IItem child in ItemToSearch.Children) { Print_Executed(child, Document, bookmark); }
                }
            }
        }

        // ##############################################################
        // Link: https://www.e-iceblue.com/Tutorials/NET/PDF-Annotations-and-Markups/Spire.PDF-for-NET-Basic-Tutorial-Creating-Annotation-Programmatically.html?picVertical=#Compress
        private void Print_Compress(string fileName, bool images, bool fonts)
        {
            // Compresses the PDF in place. The fonts flag turns on font compression, and the
            // images flag lowers image quality, resizes images and compresses them. Errors are
            // shown but not rethrown, so Print_Click still goes on to Print_Jumps.
            try
            {
                Spire.Pdf.Conversion.Compression.PdfCompressor compressor = new Spire.Pdf.Conversion.Compression.PdfCompressor(fileName);
                Spire.Pdf.Conversion.Compression.TextCompressionOptions combineContentsStreams = compressor.Options.TextCompressionOptions;
                if (fonts)
                { combineContentsStreams.CompressFonts = true; }
                if (images)
                {
                    Spire.Pdf.Conversion.Compression.ImageCompressionOptions imageOption = compressor.Options.ImageCompressionOptions;
                    imageOption.ImageQuality = Spire.Pdf.Conversion.Compression.ImageQuality.Low;
                    imageOption.ResizeImages = true;
                    imageOption.CompressImage = true;
                }

                // Splitting the path and rejoining it reproduces fileName, so the compressed
                // output overwrites the input.
                string folderName = Path.GetDirectoryName(fileName);
                string pureFileName = Path.GetFileNameWithoutExtension(fileName);
                string fileExtension = Path.GetExtension(fileName);
                string filePath = Path.Combine(folderName, pureFileName + fileExtension);

                compressor.CompressToFile(filePath);
            }
            catch (Exception ex)
            {
                Mouse.OverrideCursor = null;
                Windows.CustomMessageBox.Show(Converters.LanguageConverter.ConvertInCode("Message.Error"), ex.ToString(), MessageBoxButton.OK, Windows.MessageBoxStyle.Error);
            }
        }
        // ##############################################################
        // Link: https://www.e-iceblue.com/Tutorials/NET/Spire.PDF-for-NET/Program-Guide/PDF-Annotation/Spire.PDF-for-NET-Basic-Tutorial-Create-Expand-and-Remove-a-Link-Annotation-in-C.html
        private void Print_Jumps(string fileName, List<References.PageReference> pages)
        {
            // Reloads the saved PDF and searches every page for page references. It places a
            // borderless link over each reference that resolves to an existing page, then saves
            // over the same file. Any failure is reported and leaves the file as the compressor
            // wrote it.
            try
            {
                Spire.Pdf.PdfDocument document = new Spire.Pdf.PdfDocument();

                document.LoadFromFile(fileName);

                foreach (Spire.Pdf.PdfPageBase pdfPageBase in document.Pages)
                {
                    // 遍历PDF文档的每一页
                    Spire.Pdf.Texts.PdfTextFinder textFinder = new Spire.Pdf.Texts.PdfTextFinder(pdfPageBase);

                    // Create an instane of TextFindParameter and set it to be Regex
                    textFinder.Options.Parameter = Spire.Pdf.Texts.TextFindParameter.Regex;

                    // The first pattern matches a literal page number, so ">[12]<" links to page
                    // 12. The second matches ".KEY/n", which is relative to the first page of the
                    // function group named KEY.
                    string pattern = @">\[(\d+)\]<";
                    string pattern2 = @"\.([A-Za-z0-9]+)/(\d+)";

                    System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(pattern);
                    System.Text.RegularExpressions.Regex regex2 = new System.Text.RegularExpressions.Regex(pattern2);

                    // Each pattern is used twice: the text finder uses it to locate fragments with
                    // their bounds, and the .NET Regex uses it to pull the numbers out of each
                    // fragment's text.
                    List<Spire.Pdf.Texts.PdfTextFragment> fragments = textFinder.Find(pattern);
                    fragments.AddRange(textFinder.Find(pattern2));

                    // 找到匹配的文本片段
                    foreach (Spire.Pdf.Texts.PdfTextFragment fragment in fragments)
                    {
                        if (fragment != null)
                        {
                            string foundText = fragment.Text;
                            int indexPageNumber = -1;

                            // [12]
                            System.Text.RegularExpressions.Match match = regex.Match(foundText);
                            // The bracket form is tried first, and the KEY/n form is tried only
                            // when the bracket form does not match the fragment's text.
                            if (match.Success && match.Groups.Count > 1)
                            {
                                _ = int.TryParse(match.Groups[1].Value, out indexPageNumber);
                            }
                            else
                            {
                                // 2. 处理 AB/123 格式
                                System.Text.RegularExpressions.Match match2 = regex2.Match(foundText);
                                if (match2.Success && match2.Groups.Count > 2)
                                {
                                    string functionGroupKey = match2.Groups[1].Value?.Trim();
                                    if (!int.TryParse(match2.Groups[2].Value, out int functionGroupOffset))
                                    { continue; }

                                    // The FunctionGroup comparison trims both sides and ignores
                                    // case, and the first matching reference wins. For example,
                                    // with PagePage "40", ".AB/3" gives 40 + (3 - 1) = 42.
                                    References.PageReference page = pages.FirstOrDefault(p => string.Equals(p.FunctionGroup?.Trim(), functionGroupKey, StringComparison.OrdinalIgnoreCase));
                                    if (page == null)
                                    { continue; }
                                    if (!int.TryParse(page.PagePage?.Trim(), out int abPage))
                                    { continue; }

                                    indexPageNumber = abPage + (functionGroupOffset - 1);
                                }
                            }

                            // indexPageNumber stays -1 when nothing resolved, and a parsed 0 is
                            // rejected here as well.
                            if (indexPageNumber > 0)
                            {
                                // 边界检查 - 确保页码在有效范围内 (基于0的索引)
                                int pageTargetNumber = indexPageNumber - 1;
                                // Converts the 1-based page number to a 0-based index. Targets
                                // beyond the page count and fragments without bounds are skipped
                                // without any message.
                                if (pageTargetNumber >= 0 && pageTargetNumber < document.Pages.Count && fragment.Bounds.Length > 0)
                                {
                                    // 创建一个新的矩形区域，比原始区域稍大
                                    var originalBounds = fragment.Bounds[0];
                                    // The clickable area is widened by 30% and stays centred
                                    // horizontally, while the height is unchanged. For example, a
                                    // width of 20 becomes 26 with X moved left by 3, and offsetY
                                    // is 0.
                                    float widthScale = 1.3f;
                                    float heightScale = 1f;
                                    float newWidth = originalBounds.Width * widthScale;
                                    float newHeight = originalBounds.Height * heightScale;
                                    float offsetX = (newWidth - originalBounds.Width) / 2f;
                                    float offsetY = (newHeight - originalBounds.Height) / 2f;

                                    var newBounds = new System.Drawing.RectangleF(originalBounds.X - offsetX, originalBounds.Y - offsetY, newWidth, newHeight);

                                    //设置链接动作并跳转（目标页码）
                                    //创建超链接跳转，跳转至PageIndex值对应的页面
                                    Spire.Pdf.Actions.PdfGoToAction goToAction = new Spire.Pdf.Actions.PdfGoToAction(new Spire.Pdf.General.PdfDestination(document.Pages[pageTargetNumber]));

                                    //创建链接注解，为上面查找到的文本添加超链接跳转
                                    Spire.Pdf.Annotations.PdfActionAnnotation linkAnnotation = new Spire.Pdf.Annotations.PdfActionAnnotation(newBounds, goToAction);

                                    //移除超链接边框
                                    linkAnnotation.Border = new Spire.Pdf.Annotations.PdfAnnotationBorder(0);

                                    //将链接注解添加到指定PDF页面中
                                    pdfPageBase.AnnotationsWidget.Add(linkAnnotation);
                                }
                            }
                        }
                    }
                }

                //保存并生成新文档
                document.SaveToFile(fileName);
                // The annotated document has already been saved over the input file, so the output
                // of Print_Compress is replaced by this version.
                document.Dispose();
            }
            catch (Exception ex)
            {
                Mouse.OverrideCursor = null;
                Windows.CustomMessageBox.Show(Converters.LanguageConverter.ConvertInCode("Message.Error"), ex.ToString(), MessageBoxButton.OK, Windows.MessageBoxStyle.Error);
            }
        }

        private void Folder_Click(object sender, RoutedEventArgs e)
        { Folder_Executed(); }
        /// <summary>
        /// Opens the project folder through the shell. Nothing happens when no project is loaded or
        /// the folder path is empty, and a Win32Exception from the shell is ignored.
        /// </summary>
        private void Folder_Executed()
        {
            try
            {
                if (G_CacheProject.G != null)
                {
                    if (!string.IsNullOrEmpty(G_CacheProject.G.Folder))
                    {
                        Process.Start(new ProcessStartInfo(G_CacheProject.G.Folder) { UseShellExecute = true });
                    }
                }
            }
            catch (System.ComponentModel.Win32Exception) { }
        }

        /// <summary>
        /// Shows the wait cursor while BackupHelper.BackupDatabase receives the current project's
        /// database and folder.
        /// </summary>
        private void Backup_Click(object sender, RoutedEventArgs e)
        {
            Mouse.OverrideCursor = Cursors.Wait;
            BackupHelper.BackupDatabase(G_CacheProject.G.Database, G_CacheProject.G.Folder, true);
            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// Does nothing without a selected tree node. The designer drawing is cleared before the
        /// export reads the node's data.
        /// </summary>
        private void Excel_Export_Click(object sender, RoutedEventArgs e)
        {
            if ((Tree.SelectedItem is not IItem SelectedItem))
            { return; }
            Drawing_Clear_Executed();
            Excel_Export_Executed(SelectedItem);
        }

        /// <summary>
        /// After importing, UpdateReference is called for the selected node, with the handler name
        /// passed as the tag.
        /// </summary>
        private void Excel_Import_Click(object sender, RoutedEventArgs e)
        {
            if ((Tree.SelectedItem is not IItem SelectedItem))
            { return; }
            Drawing_Clear_Executed();
            Excel_Import_Executed(SelectedItem);
            UpdateReference(SelectedItem, "Excel_Import_Click");
        }
        /// <summary>
        /// ExcelHelper fills the room and component lists, and nothing else happens when both come
        /// back empty. Rows are matched only against rooms and components found under the selected
        /// node. Unmatched rows are ignored, so an import updates existing rows and never creates
        /// new ones.
        /// </summary>
        private void Excel_Import_Executed(IItem SelectedItem)
        {
            try
            {
                List<SqlItem> importRooms = new List<SqlItem>();
                List<References.RefComponent> importComponents = new List<References.RefComponent>();
                ExcelHelper.ImportProjectFromExcel(out importRooms, out importComponents);

                if (importRooms.Count > 0 || importComponents.Count > 0)
                {
                    Mouse.OverrideCursor = Cursors.Wait;

                    List<Items.xRoomPage> Rooms = new List<Items.xRoomPage>();
                    GetRooms(SelectedItem, Rooms);
                    foreach (var importItem in importRooms)
                    {
                        // Rooms are matched by Uid against the rooms GetRooms collects below the
                        // selected node.
                        Items.xRoomPage Room = Rooms.Where(x => x.Uid == importItem.Uid).FirstOrDefault();
                        if (Room != null)
                        {
                            Room.Name = importItem.Name;
                            Room.Description = importItem.Description;
                            Room.Key = importItem.X00;
                            Room.Mark = importItem.X01;
                            // Printing becomes true only for the exact text "1", and any other
                            // value, including empty, gives false.
                            Room.Printing = importItem.X02 == "1" ? true : false;
                            Room.Sheet = importItem.X08;
                            Room.Version = importItem.X09;
                            Room.Macro = importItem.X16;
                            Room.InstallationKey = importItem.X18;
                            Room.InstallationDescription = importItem.X19;
                            Room.TradeKey = importItem.X20;
                            Room.TradeDescription = importItem.X21;
                            Room.TypeKey = importItem.X22;
                            Room.TypeDescription = importItem.X23;
                            Room.Level = importItem.X27;
                            Room.Room = importItem.X28;
                            Room.WireStart = importItem.X29;

                            // RC01 to RC30 take X30 to X59 in order, so each RC number is its X
                            // number minus 29. For example, RC10 comes from X39.
                            Room.RC01 = importItem.X30;
                            Room.RC02 = importItem.X31;
                            Room.RC03 = importItem.X32;
                            Room.RC04 = importItem.X33;
                            Room.RC05 = importItem.X34;
                            Room.RC06 = importItem.X35;
                            Room.RC07 = importItem.X36;
                            Room.RC08 = importItem.X37;
                            Room.RC09 = importItem.X38;
                            Room.RC10 = importItem.X39;
                            Room.RC11 = importItem.X40;
                            Room.RC12 = importItem.X41;
                            Room.RC13 = importItem.X42;
                            Room.RC14 = importItem.X43;
                            Room.RC15 = importItem.X44;
                            Room.RC16 = importItem.X45;
                            Room.RC17 = importItem.X46;
                            Room.RC18 = importItem.X47;
                            Room.RC19 = importItem.X48;
                            Room.RC20 = importItem.X49;
                            Room.RC21 = importItem.X50;
                            Room.RC22 = importItem.X51;
                            Room.RC23 = importItem.X52;
                            Room.RC24 = importItem.X53;
                            Room.RC25 = importItem.X54;
                            Room.RC26 = importItem.X55;
                            Room.RC27 = importItem.X56;
                            Room.RC28 = importItem.X57;
                            Room.RC29 = importItem.X58;
                            Room.RC30 = importItem.X59;
                        }
                    }

                    // Components are matched by ComponentUid. Update copies the component's own
                    // fields, and each child collection is then replaced wholesale by the imported
                    // list, not merged.
                    ObservableCollection<References.RefComponent> Components = new ObservableCollection<References.RefComponent>();
                    GetComponents(SelectedItem, Components);
                    foreach (var component in importComponents)
                    {
                        References.RefComponent Component = Components.Where(x => x.ComponentUid == component.ComponentUid).FirstOrDefault();
                        if (Component != null)
                        {
                            Component.Update(component);
                            Component.ComponentDatapoints = component.ComponentDatapoints;
                            Component.ComponentWires = component.ComponentWires;
                            Component.ComponentInterfaces = component.ComponentInterfaces;
                            Component.ComponentPorts = component.ComponentPorts;
                            Component.ComponentArticles = component.ComponentArticles;
                            Component.ComponentAdditionalArticles = component.ComponentAdditionalArticles;
                        }
                    }
                    // ClearSaveComponents receives every component gathered under the node, not
                    // only the matched ones. Save then persists the changes, and a log entry
                    // records the node name.
                    ClearSaveComponents(Components);

                    Save("ImportExcel_Executed");
                    Resource_Logs_Insert("Import from Excel (" + SelectedItem.Name + ")");
                }
            }
            catch (Exception ex)
            { Windows.CustomMessageBox.Show(Converters.LanguageConverter.ConvertInCode("Message.Error"), ex.ToString(), MessageBoxButton.OK, Windows.MessageBoxStyle.Error); }
            Mouse.OverrideCursor = null;
        }
        /// <summary>
        /// Flattens the selected node's SqlItem tree into rows and gathers the components below the
        /// node. The wait cursor is reset before ExcelHelper.ExportProjectToExcel is called, not
        /// after it. A log entry is written only when the export returns without throwing.
        /// </summary>
        private void Excel_Export_Executed(IItem SelectedItem)
        {
            Mouse.OverrideCursor = Cursors.Wait;
            try
            {
                SqlItem exportItem = SelectedItem.GetSql();
                List<SqlItem> exportRooms = new List<SqlItem>();
                GetFlattedItems(exportRooms, exportItem);

                ObservableCollection<References.RefComponent> exportComponents = new ObservableCollection<References.RefComponent>();
                GetComponents(SelectedItem, exportComponents);

                Mouse.OverrideCursor = null;
                ExcelHelper.ExportProjectToExcel(SelectedItem.Name, exportRooms, exportComponents);
                Resource_Logs_Insert("Export to Excel (" + SelectedItem.Name + ")");
            }
            catch (Exception ex)
            { Windows.CustomMessageBox.Show(Converters.LanguageConverter.ConvertInCode("Message.Error"), ex.ToString(), MessageBoxButton.OK, Windows.MessageBoxStyle.Error); }
            Mouse.OverrideCursor = null;
        }
        //eof
    }
}

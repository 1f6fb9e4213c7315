/*
 * Reads a sample catalog from an XML file into Samples and the header properties. The constructor
 * requires a root with header (title, download, home, quick-start), examples and features
 * children. Home and Quickstart entries come first, then one ExampleSample per example element and
 * one FeatureSample per feature element. Description and code text come from the element itself
 * or, when a path attribute is given, from a file under a relative folder. Any failure stops
 * parsing and is shown in a message box instead of being thrown, so a caller can receive a Manager
 * whose Samples is only partly filled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Windows.Forms;
using System.IO;

namespace Spread.Common.Features.Sample
{
    public class Manager
    {
        public string Header { get; set; }
        public string DownloadLink { get; set; }

        /// <summary>
        /// Filled in document order: Home, Quickstart, examples, then features. It is initialized
        /// at declaration, so it is an empty list rather than null if loading fails early.
        /// </summary>
        public List<BaseSample> Samples = new List<BaseSample>();
        public Manager(string path)
        {
            try
            {
                // A missing file or malformed XML throws here and lands in the outer catch,
                // leaving Header, DownloadLink and Samples unset or empty.
                XDocument xdoc = XDocument.Load(path);

                #region Header
                #region Header Check
                // Any checks for presence before Element is called; Element returns only the first
                // child of that name, and names are compared case-sensitively.
                if (xdoc.Root.Elements().Any(e => e.Name == "header"))
                {
                    XElement headerNode = xdoc.Root.Element("header");
                    #region Header Title Check
                    if (headerNode.Elements().Any(e => e.Name == "title"))
                    {
                        XElement headerTitleNode = headerNode.Element("title");
                        // Value is the concatenated text of the element and all its descendants.
                        Header = headerTitleNode.Value;
                    }
                    else
                    {
                        throw new Exception("`header>title` element is missing");
                    }
                    #endregion
                    #region Header Download Check
                    if (headerNode.Elements().Any(e => e.Name == "download"))
                    {
                        XElement headerDownloadNode = headerNode.Element("download");
                        DownloadLink = headerDownloadNode.Value;
                    }
                    else
                    {
                        throw new Exception("`header>download` element is missing");
                    }
                    #endregion
                    #region Home node
                    if (headerNode.Elements().Any(e => e.Name == "home"))
                    {
                        XElement home = headerNode.Element("home");
                        // The host attribute, when present, becomes ClassName; otherwise ClassName
                        // stays null.
                        var sample = new BaseSample()
                        {
                            Title = "Home",
                            ClassName = home.Attributes().Any(h => h.Name == "host") ? home.Attribute("host").Value : null,
                            NotASample = true
                        };

                        Samples.Add(sample);
                    }
                    else
                    {
                        throw new Exception("`header>home` element is missing");
                    }
                    #endregion
                    #region Quickstart
                    if (headerNode.Elements().Any(e => e.Name == "quick-start"))
                    {
                        // The variable name home is reused for the quick-start element; apart from
                        // its title this entry mirrors the Home entry.
                        XElement home = headerNode.Element("quick-start");
                        var sample = new BaseSample()
                        {
                            Title = "Quickstart",
                            ClassName = home.Attributes().Any(h => h.Name == "host") ? home.Attribute("host").Value : null,
                            NotASample = true
                        };

                        Samples.Add(sample);
                    }
                    else
                    {
                        throw new Exception("`header>quick-start` element is missing");
                    }
                    #endregion
                }
                else
                {
                    throw new Exception("`header` element is missing");
                }
                #endregion
                #endregion
                #region Examples
                if (xdoc.Root.Elements().Any(e => e.Name == "examples"))
                {
                    // Only direct children named example count. Other children of examples are
                    // ignored, and an empty examples element adds nothing.
                    var examples = xdoc.Root.Element("examples").Elements().Where(elem => elem.Name == "example");
                    foreach (XElement ten in examples)
                    {
                        // Any exception inside one example is replaced by a fixed message and
                        // rethrown, which ends the loop; examples already added stay in Samples.
                        try
                        {
                            // The inline text of description is the default, and it is null when
                            // there is no description child.
                            string description = ten.Elements().Any(e => e.Name == "description") ? ten.Element("description").Value : null;
                            var filePath =  ten.Elements().Any(e => e.Name == "description") && ten.Element("description").Attributes().Any(p => p.Name == "path") ? ten.Element("description").Attribute("path").Value : null;
                            // A path attribute makes the file contents replace the inline text. If
                            // reading fails, the empty catch keeps the inline text, so a bad path
                            // raises no error.
                            if (filePath != null)
                            {
                                try
                                {
                                    // The folder is relative, so the file is resolved against the
                                    // current working directory; path grid.rtf reads
                                    // Descriptions\Examples\grid.rtf. A rooted path makes
                                    // Path.Combine drop the folder.
                                    filePath = Path.Combine( "Descriptions\\Examples" , filePath);
                                    description = File.ReadAllText(filePath);
                                }
                                catch { }
                            }
                            string code = ten.Elements().Any(e => e.Name == "code") ? ten.Element("code").Value : null;
                            // filePath is reused for the code path, and the same inline-then-file
                            // rule applies under Codes\Examples.
                            filePath = ten.Elements().Any(e => e.Name == "code") && ten.Element("code").Attributes().Any(p => p.Name == "path") ? ten.Element("code").Attribute("path").Value : null;
                            if (filePath != null)
                            {
                                try
                                {
                                    filePath = Path.Combine("Codes\\Examples" , filePath);
                                    code = File.ReadAllText(filePath);
                                }
                                catch { }
                            }
                            // Attribute names are matched exactly, so className must keep its
                            // capital N while exename, title and status are lowercase; any missing
                            // attribute leaves its property null.
                            ExampleSample sample = new ExampleSample()
                            {
                                ExeName = ten.Attributes().Any(e => e.Name == "exename")?ten.Attribute("exename").Value:null,
                                ClassName = ten.Attributes().Any(e => e.Name == "className") ? ten.Attribute("className").Value : null,
                                Title = ten.Attributes().Any(e => e.Name == "title") ? ten.Attribute("title").Value : null,
                                Status = ten.Attributes().Any(e => e.Name == "status") ? ten.Attribute("status").Value : null,
                                Description = description,
                                Code = code
                            };
                            Samples.Add(sample);
                        }
                        catch
                        {
                            throw new Exception("Error parsing `example` element");
                        }
                    }
                }
                else
                {
                    // Throwing here means features are never read, although Home, Quickstart and
                    // all examples are already in Samples.
                    throw new Exception("`examples` element is missing");
                }
                #endregion
                #region Features
                if (xdoc.Root.Elements().Any(e => e.Name == "features"))
                {
                    // Feature parsing repeats the example steps with the Features folders and adds
                    // FeatureName from the featurename attribute.
                    var features = xdoc.Root.Element("features").Elements().Where(elem => elem.Name == "feature");
                    foreach (XElement ten in features)
                    {
                        try
                        {
                            string description = ten.Elements().Any(e => e.Name == "description") ? ten.Element("description").Value : null;
                            var filePath = ten.Elements().Any(e => e.Name == "description") && ten.Element("description").Attributes().Any(p => p.Name == "path") ? ten.Element("description").Attribute("path").Value : null;
                            if (filePath != null)
                            {
                                try
                                {
                                    filePath = Path.Combine("Descriptions\\Features", filePath);
                                    description = File.ReadAllText(filePath);
                                }
                                catch { }
                            }
                            string code = ten.Elements().Any(e => e.Name == "code") ? ten.Element("code").Value : null;
                            filePath = ten.Elements().Any(e => e.Name == "code") && ten.Element("code").Attributes().Any(p => p.Name == "path") ? ten.Element("code").Attribute("path").Value : null;
                            if (filePath != null)
                            {
                                try
                                {
                                    filePath = Path.Combine("Codes\\Features", filePath);
                                    code = File.ReadAllText(filePath);
                                }
                                catch { }
                            }

                            FeatureSample sample = new FeatureSample()
                            {
                                ExeName = ten.Attributes().Any(e => e.Name == "exename") ? ten.Attribute("exename").Value : null,
                                ClassName = ten.Attributes().Any(e => e.Name == "className") ? ten.Attribute("className").Value : null,
                                Description = description,
                                Code = code,
                                Title = ten.Attributes().Any(e => e.Name == "title") ? ten.Attribute("title").Value : null,
                                FeatureName = ten.Attributes().Any(e => e.Name == "featurename") ? ten.Attribute("featurename").Value : null,
                                Status = ten.Attributes().Any(e => e.Name == "status") ? ten.Attribute("status").Value : null
                            };
                            Samples.Add(sample);
                        }
                        catch
                        {
                            // As with examples, a failure here ends the loop over the remaining
                            // features, and earlier entries remain in Samples.
                            throw new Exception("Error parsing `feature` element");
                        }
                    }
                }
                else
                {
                    throw new Exception("`features` element is missing");
                }
                #endregion
            }
            catch(Exception ex)
            {
                // Only the message reaches the user; the constructor still returns normally with
                // whatever was parsed so far.
                MessageBox.Show("Config.xml's structure is invalid : " + ex.Message);
            }
        }
    }

    /// <summary>
    /// The common shape for every catalog entry; Manager fills only the properties its XML provides
    /// and leaves the rest null or false.
    /// </summary>
    public class BaseSample
    {
        public string Title { get; set; }
        public string Description { get; set; }
        public string Code { get; set; }
        public string ExeName { get; set; }
        /// <summary>
        /// Joins ExeName and ClassName with a dot and treats null as empty: Demo and Grid give
        /// Demo.Grid, while a Home entry with host Start and no ExeName gives .Start.
        /// </summary>
        public string UniqueName { get { return ExeName + "." + ClassName; } }
        public string ClassName { get; set; }
        public bool IsGroup { get; set; }
        public string Status { get; set; }
       
        /// <summary>
        /// Manager sets this to true only for the Home and Quickstart entries.
        /// </summary>
        public bool NotASample { get; set; }
    }

    /// <summary>
    /// Adds no members; the type alone tells entries built from example elements apart from feature
    /// entries.
    /// </summary>
    public class ExampleSample : BaseSample
    {
       
    }

    public class FeatureSample : BaseSample
    {
        /// <summary>
        /// Read from the featurename attribute, and null when that attribute is absent.
        /// </summary>
        public string FeatureName { get; set; }
    }
}

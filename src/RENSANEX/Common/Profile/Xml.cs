/*
 * Stores a profile as an XML file whose path is the profile's Name: a root element holds section
 * elements, each holding entry elements, all matched by their name attribute, with the value kept
 * as element text. Nothing is cached; each read and write reloads the file through GetXmlDocument,
 * and each write saves the whole document back. A missing file reads as no data, and the first
 * SetValue creates it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace AlriLor.RENSANEX.Common.Profile
{
    /// <summary>
    /// XML 파일 프로파일: &lt;profile&gt;&lt;section name=".."&gt;&lt;entry name=".."&gt;값&lt;/entry&gt;&lt;/section&gt;&lt;/profile&gt;
    /// </summary>
    public class Xml : Profile
    {
        private const string RootName = "profile";

        public Xml()
        {
        }

        public Xml(string fileName)
            : base(fileName)
        {
        }

        public Xml(Xml xml)
            : base(xml)
        {
        }

        public override string DefaultName
        {
            // For an executable named app.exe this gives app.exe.xml in the program folder, since
            // FriendlyName of the default domain is the executable's file name.
            get { return AppDomain.CurrentDomain.BaseDirectory + AppDomain.CurrentDomain.FriendlyName + ".xml"; }
        }

        public override object Clone()
        {
            // The copy constructor carries over the name, the read-only flag and the event
            // handlers, so CloneReadOnly works on a full copy.
            return new Xml(this);
        }

        protected XmlDocument GetXmlDocument()
        {
            VerifyName();
            // Returning null for a missing file lets reads fall back to defaults instead of
            // failing; a file that exists but isn't well-formed XML makes Load throw.
            if (!File.Exists(Name))
                return null;
            XmlDocument doc = new XmlDocument();
            doc.Load(Name);
            return doc;
        }

        private XmlElement GetSection(XmlDocument doc, string section)
        {
            if (doc == null || doc.DocumentElement == null)
                return null;
            // Only direct children of the root are searched, and the first match wins;
            // GetAttribute returns an empty string for a missing attribute, so a section named ""
            // matches an element with no name.
            foreach (XmlNode node in doc.DocumentElement.ChildNodes)
            {
                XmlElement element = node as XmlElement;
                if (element != null && element.Name == "section" && element.GetAttribute("name") == section)
                    return element;
            }
            return null;
        }

        private XmlElement GetEntry(XmlElement sectionElement, string entry)
        {
            if (sectionElement == null)
                return null;
            foreach (XmlNode node in sectionElement.ChildNodes)
            {
                XmlElement element = node as XmlElement;
                if (element != null && element.Name == "entry" && element.GetAttribute("name") == entry)
                    return element;
            }
            return null;
        }

        private static string[] GetNames(XmlElement parent, string childName)
        {
            if (parent == null)
                return null;
            // Names come back in document order with duplicates kept; a null parent gives null,
            // while a parent with no matching children gives an empty array.
            List<string> names = new List<string>();
            foreach (XmlNode node in parent.ChildNodes)
            {
                XmlElement element = node as XmlElement;
                if (element != null && element.Name == childName)
                    names.Add(element.GetAttribute("name"));
            }
            return names.ToArray();
        }

        public override object GetValue(string section, string entry)
        {
            XmlElement entryElement = GetEntry(GetSection(GetXmlDocument(), section), entry);
            // InnerText flattens any nested markup into one string; a missing file, section or
            // entry each give null.
            return entryElement == null ? null : entryElement.InnerText;
        }

        public override void SetValue(string section, string entry, object value)
        {
            // Null means delete, so the call goes to RemoveEntry, which raises RemoveEntry events
            // instead of SetValue ones.
            if (value == null)
            {
                RemoveEntry(section, entry);
                return;
            }
            VerifyNotReadOnly();
            if (!RaiseChanging(ProfileChangeType.SetValue, section, entry, value))
                return;

            XmlDocument doc = GetXmlDocument();
            if (doc == null)
            {
                doc = new XmlDocument();
                doc.AppendChild(doc.CreateXmlDeclaration("1.0", "utf-8", null));
            }
            // An existing root is used whatever its element name; RootName applies only when a
            // root has to be created.
            if (doc.DocumentElement == null)
                doc.AppendChild(doc.CreateElement(RootName));

            XmlElement sectionElement = GetSection(doc, section);
            if (sectionElement == null)
            {
                sectionElement = doc.CreateElement("section");
                sectionElement.SetAttribute("name", section);
                doc.DocumentElement.AppendChild(sectionElement);
            }
            XmlElement entryElement = GetEntry(sectionElement, entry);
            if (entryElement == null)
            {
                entryElement = doc.CreateElement("entry");
                entryElement.SetAttribute("name", entry);
                sectionElement.AppendChild(entryElement);
            }
            // The value is stored as text, so a later GetValue returns a string, not the original
            // type.
            entryElement.InnerText = value.ToString();
            // Saved before Changed is raised, so handlers already find the new value on disk.
            doc.Save(Name);

            RaiseChanged(ProfileChangeType.SetValue, section, entry, value);
        }

        public override void RemoveEntry(string section, string entry)
        {
            VerifyNotReadOnly();
            XmlDocument doc = GetXmlDocument();
            XmlElement entryElement = GetEntry(GetSection(doc, section), entry);
            // A missing file, section or entry returns quietly without raising Changing; the
            // read-only check above still runs first.
            if (entryElement == null)
                return;
            if (!RaiseChanging(ProfileChangeType.RemoveEntry, section, entry, null))
                return;
            entryElement.ParentNode.RemoveChild(entryElement);
            doc.Save(Name);
            RaiseChanged(ProfileChangeType.RemoveEntry, section, entry, null);
        }

        public override void RemoveSection(string section)
        {
            VerifyNotReadOnly();
            XmlDocument doc = GetXmlDocument();
            XmlElement sectionElement = GetSection(doc, section);
            if (sectionElement == null)
                return;
            if (!RaiseChanging(ProfileChangeType.RemoveSection, section, null, null))
                return;
            sectionElement.ParentNode.RemoveChild(sectionElement);
            doc.Save(Name);
            RaiseChanged(ProfileChangeType.RemoveSection, section, null, null);
        }

        public override string[] GetEntryNames(string section)
        {
            return GetNames(GetSection(GetXmlDocument(), section), "entry");
        }

        public override string[] GetSectionNames()
        {
            XmlDocument doc = GetXmlDocument();
            // Null when the file doesn't exist; an empty array when the file has a root but no
            // sections.
            return doc == null ? null : GetNames(doc.DocumentElement, "section");
        }
    }
}

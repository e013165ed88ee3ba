/*
 * Keeps one shared XML document for building or reading project files, and a static label table
 * for messages. XMLData is a single instance created up front whose element factories write into
 * whatever document was last assigned to XMLDocument, so that document must be set before any
 * element is created. XmlLabelHandler fills its table from the child nodes of a label file and
 * answers lookups from it. It also loads files only after a DTD validation pass succeeds.
 */
using System;
using System.Xml;
using System.Xml.Schema;
using System.Windows.Forms;
using System.Collections;

namespace Alsavo
{
    public class XMLData
    {
        private XmlDocument _xmlDocument;
        /// <summary>
        /// Every caller shares this instance, so assigning XMLDocument redirects element creation
        /// for all of them.
        /// </summary>
        private static XMLData _instance = new XMLData();

        private XMLData()
        {
        }

        public XmlNode MarkupCreate(string markup)
        {
            // Requires XMLDocument to be set first, or this throws.
            return _xmlDocument.CreateElement(markup);
        }

        public XmlNode MarkupCreate(string markup, string val)
        {
            // Null or empty values give null, so no empty elements are written.
            if (val == null || val == "")
                return null;

            XmlElement element = _xmlDocument.CreateElement(markup);
            element.InnerText = val;
            return element;
        }

        /// <summary>
        /// root must belong to the current document, because XmlNode.AppendChild rejects a node
        /// created by a different XmlDocument.
        /// </summary>
        public void XmlNodeAppend(XmlNode root, string markup, string val)
        {
            XmlNode node;
            if ((node = MarkupCreate(markup, val)) != null)
                root.AppendChild(node);
        }

        public static XMLData Instance
        {
            get
            {
                return _instance;
            }
        }

        public XmlDocument XMLDocument
        {
            get
            {
                return _xmlDocument;
            }
            set
            {
                _xmlDocument = value;
            }
        }
    }

    /// <summary>
    /// Label lookups by case-insensitive node name; missing keys return the name itself.
    /// </summary>
    internal abstract class XmlLabelHandler
    {

        public static string GetMsg(string nameNode)
        {
            string key = nameNode.ToLower();
            if (! _map.Contains(key))
                return nameNode;
            // Marks the key used, so PrintUnused can list labels never requested.
            _mapUse[key] = true;
            return (string)_map[key];
        }

        /// <summary>
        /// Only the label is stored, so a key first added here has no use flag and PrintUnused
        /// never lists it.
        /// </summary>
        public static void UpdateMsg(string nameNode, string label)
        {
            _map[nameNode.ToLower()] = label;
        }

        /// <summary>
        /// Keys are lowercased, so nodes named "Error" and "ERROR" share the key "error" and the
        /// later text wins; each load also resets that key's use flag to false.
        /// </summary>
        public static void InitHashByNodes(XmlNodeList nodeList)
        {
            string key;
            foreach (XmlNode node in nodeList)
            {
                key = node.Name.ToLower();
                _map[key] = node.InnerText;
                _mapUse[key] = false;
            }
        }

        public static void PrintUnused()
        {
            foreach (string k in _mapUse.Keys)
                if (! (bool) _mapUse[k]) Console.WriteLine(k);
        }

        /// <summary>
        /// The file is read twice, once to validate and once to load.
        /// </summary>
        public static XmlDocument LoadXML(string fileName)
        {
            XmlDocument doc = new XmlDocument();
            
            // Returns null if validation fails, so callers must check for it.
            if(! ValidateXML(fileName))
                return null;
            doc.Load(fileName);
            return doc;
            
        }

        private static bool ValidateXML(string fileName)
        {
            XmlTextReader reader = new XmlTextReader(fileName);
            // Reset before each run because ValidationHandler only ever sets it to false.
            _isValid = true;
            try
            {
                XmlValidatingReader validator = new XmlValidatingReader(reader);
                validator.ValidationType = ValidationType.DTD;
                validator.ValidationEventHandler += new ValidationEventHandler(ValidationHandler);
                // Reads the whole file to trigger DTD validation; the handler reports each error
                // and clears _isValid, which is returned.
                do
                {
                } while (validator.Read());
                reader.Close();

            }
            catch (Exception e)
            {
                // If the labels are not loaded, GetMsg returns the key names themselves as the
                // message and caption.
                MessageBox.Show(GetMsg("ErreurFichier") + "\r\n\r\n" + e.Message, GetMsg("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                reader.Close();
                return false;
            }
            return _isValid;

        }

        /// <summary>
        /// The handler does not throw, so reading goes on and each validation error shows its own
        /// message box.
        /// </summary>
        private static void ValidationHandler(Object sender, ValidationEventArgs args)
        {
            MessageBox.Show("Le fichier n'est pas au format valide.\r\n\r\n" + args.Message, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Error);
            _isValid = false;
        }

        

        // Donnée privé
        private static XmlDocument _xmlMsg = new XmlDocument();
        private static Hashtable _map = new Hashtable();
        private static Hashtable _mapUse = new Hashtable();
        private static bool _isValid = true;
        
    }


}

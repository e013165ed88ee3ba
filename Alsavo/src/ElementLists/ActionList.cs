using System;
using Alsavo.Elements;

using System.Xml.Serialization;
using System.Xml;
using Action = Alsavo.Elements.Action;

namespace Alsavo.ElementLists
{
    /// <summary>
    /// Liste des actions.
    /// </summary>
    /// <remarks>
    /// <versionAdded>1.0</versionAdded><br/><versionModified>1.1</versionModified>
    /// Cette classe hérite de ElementList.
    /// </remarks>
    [Serializable]
    public class ActionList : ElementList
    {
        /// <summary>
        /// Constructeur par défaut.
        /// </summary>
        public ActionList()
        {
        }

        /// <summary>
        /// Crée un clone de la liste courante.
        /// </summary>
        /// <remarks>La méthode effectue une copie superficielle de la collection courante : les éléments
        /// sont partagés avec l'original.</remarks>
        /// <returns>Une copie de la liste courante</returns>
        public override object Clone()
        {
            // Goes through Add, so the copy shares the same Action objects with the original.
            ActionList lstCopy = new ActionList();
            foreach (Action a in this)
                lstCopy.Add(a);
            return lstCopy;
        }
        
        /// <summary>
        /// Renvoie l'action à l'index indiqué si c'est bien une action.
        /// </summary>
        /// <param name="idx">Index de l'élément contenu dans le tableau.</param>
        /// <returns>Une action du tableau identifiée par son index ou null.</returns>
        public Action Get(int idx)
        {
            // Null when the index is invalid or the item is not exactly an Action; an error box
            // has already been shown.
            Object obj = GetAtIndex(idx, typeof(Action));
            return obj == null ? null : (Action) obj;
        }
        
        /// <summary>
        /// Construit le nœud XML correspondant.
        /// </summary>
        /// <returns>Le nœud XML créé.</returns>
        public override XmlNode ToXML()
        {
            XmlNode node = XMLData.Instance.MarkupCreate("actions");
            
            foreach (Action action in this)
                node.AppendChild(action.ToXML());

            return node;
        }
        
        /// <summary>
        /// Défini les valeurs de la liste à partir du nœud XML.
        /// </summary>
        /// <param name="nodeList">Noeuds XML devant être utilisés.</param>
        public override void FromXML(XmlNodeList nodeList)
        {
            // A missing or empty node list leaves the current list unchanged.
            if (nodeList == null || nodeList.Count == 0)
                return;
            
            // Only the first matching node is read; its children are the individual actions.
            nodeList = nodeList[0].ChildNodes;
            Action action;
            
            foreach (XmlNode node in nodeList)
            {
                action = new Action();
                action.FromXML(node);                
                // Actions whose labels duplicate an earlier one are dropped with an error message.
                Add(action);
            }
        }
    }
}

using System;
using Alsavo.Elements;
using System.Xml.Serialization;
using System.Xml;

namespace Alsavo.ElementLists
{
    /// <summary>
    /// Liste des critères.
    /// </summary>
    /// <remarks>
    /// <versionAdded>1.0</versionAdded><br/><versionModified>1.1</versionModified>
    /// Cette classe hérite de ElementList
    /// </remarks>
    [Serializable]
    public class CriterionList : ElementList
    {
        /// <summary>
        /// Constructeur par défaut.
        /// </summary>
        public CriterionList()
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
            // Goes through Add, so the copy shares the same Criterion objects with the original.
            CriterionList lstCopy = new CriterionList();
            foreach (Criterion c in this)
                lstCopy.Add(c);
            return lstCopy;
        }

        /// <summary>
        /// Renvoie le critère à l'index indiqué si c'est bien un critère.
        /// </summary>
        /// <param name="idx">Index de l'élément contenu dans la collection.</param>
        /// <returns>Un critère identifié par son index idx.</returns>
        public Criterion Get(int idx)
        {
            // Null when the index is invalid or the item is not exactly a Criterion; an error box
            // has already been shown.
            Object obj = GetAtIndex(idx, typeof(Criterion));
            return obj == null ? null : (Criterion) obj;
        }
        
        /// <summary>
        /// Construit le nœud XML correspondant.
        /// </summary>
        /// <returns>Le nœud XML créé.</returns>
        public override XmlNode ToXML()
        {
            XmlNode node = XMLData.Instance.MarkupCreate("criteria");
            
            foreach (Criterion criterion in this)
                node.AppendChild(criterion.ToXML());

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
            
            // Only the first matching node is read; its children are the individual criteria.
            nodeList = nodeList[0].ChildNodes;
            Criterion criterion;
            
            foreach (XmlNode node in nodeList)
            {
                criterion = new Criterion();
                criterion.FromXML(node);                
                // Criteria whose labels duplicate an earlier one are dropped with an error
                // message.
                Add(criterion);
            }
        }
    }
}

using System;
using System.Collections;
using Alsavo.FormGraphs;
using Alsavo.ElementLists;
using Alsavo.Elements;
using Alsavo.Matrix;


namespace Alsavo.GraphAdaptators
{
	public class GraphAdaptatorCurvesPlan1OfTheProfiles : GraphAdaptatorCurves
	{
		#region Attributs     

		/// <summary>
		/// le tableau  des valeurs du tableau graphique
		/// </summary>
		private MatrixDefault _matrix;

		#endregion


		public GraphAdaptatorCurvesPlan1OfTheProfiles(Project project)
            : base(project)
        {
            FormTitle = XmlLabelHandler.GetMsg("Alsavo.Menu.Results.Plan1OfTheProfiles");
        }

		
		
		#region Méthodes_

		/// <summary>
        /// Méthode dont le rôle est de récupérer les informations nécessaires à l'affichage du graphique
        /// </summary>
        private void getAllInformations()
        {
            int c = _project.PolicyList.Count;

            int j = 0, i = 0;

            // Rows are sized to the checked actions only, columns to all policies.
            _matrix = new MatrixDefault(CountSelectedActions(), c);


			//si tableau action X politique non initialisé, on appelle GraphAdaptatorDataGridActionsPolicies pour le calculer
			if (_project.MatrixActionsPolicies == null)
			{
				// The actions × policies matrix is computed through its data grid adaptator with
				// the window hidden, then the flag is restored.
				_project.GraphAdaptatorGetByType(typeof(GraphAdaptatorDataGridActionsPolicies)).ShowFormGraph = false;
				_project.GraphAdaptatorGetByType(typeof(GraphAdaptatorDataGridActionsPolicies)).UpdateData();
				_project.GraphAdaptatorGetByType(typeof(GraphAdaptatorDataGridActionsPolicies)).ShowFormGraph = true;
			}
			
            int m = 0;
            foreach (Elements.Action action in this._project.ActionList)
            {
                i = 0;
                while (i < c)
                {
                    // A short label absent from _map unboxes null and throws, so actions added
                    // after FillMap need an entry.
                    if ((bool)this._map[action.ShortLabel])
                    {
                        _matrix[m, i] = this._project.MatrixActionsPolicies[j, i];
                    }
                    i++;
                }
                // m advances only for checked actions while j follows every action, compacting
                // e.g. source rows 0 and 2 into rows 0 and 1.
                if ((bool)this._map[action.ShortLabel])
                    m++;
                j++;
            }
        }

		/// <summary>
		/// compte le nombre d'actions cochées
		/// </summary>
		private int CountSelectedActions()
		{
			int res = 0;
			foreach (Elements.Action action in _project.ActionList)
				if ((bool)_map[action.ShortLabel])
					res++;

			return res;
		}

		#endregion
		
		#region Méthodes_ à surcharger

		/// <summary>
        /// Construit le tableau graphique. Ne le montre pas.
        /// </summary>
        protected override void ComputeAndDrawGraph()
        {
			// The selection map is built once; later rebuilds keep the user's checked actions.
			if (_map == null)
				FillMap(_project.ActionList);

            ArrayList arrayListLabel = new ArrayList();
            ArrayList arrayListLegend = new ArrayList();
            FormTitle = XmlLabelHandler.GetMsg("Alsavo.Menu.Results.Plan1OfTheProfiles");

            FormGraphCurves formGraphCurves = (FormGraphCurves)FormGraphObject();
            formGraphCurves.Copyright = @"© WELVETEC-QUANENIX-ALSAVO";
            arrayListLabel.Clear();
            arrayListLegend.Clear();


            // Cleared so getAllInformations always fills a freshly sized matrix.
            this._matrix = null;

            arrayListLabel = FillLabelList();
            foreach (Policy policy in _project.PolicyList)
                arrayListLegend.Add(policy.ShortLabel);

            // Must run after FillLabelList so labels and matrix rows both follow the same checked
            // actions in list order.
            getAllInformations();

			formGraphCurves.xLabel = XmlLabelHandler.GetMsg("DialogCurvesPlan1OfTheProfiles.xLabel");
			formGraphCurves.yLabel = XmlLabelHandler.GetMsg("DialogCurvesPlan1OfTheProfiles.yLabel");
            formGraphCurves.StringLabelList = arrayListLabel;
            formGraphCurves.AddValues(_matrix, arrayListLegend, arrayListLabel);

            formGraphCurves.UpdateData();
            if (_showFormGraph)
                formGraphCurves.Show();
            InterfaceHelp.DynamicHelp(formGraphCurves, XmlLabelHandler.GetMsg("PlanProfil1.LinkHelp"));
        }

		/// <summary>
		/// permet de remplir la liste des noms à afficher en fonction des actions qui ont été sélectionnées
		/// </summary>
		/// <returns> listNames : la liste des actions sélectionnées </returns>
		private ArrayList FillLabelList()
		{
			ArrayList listNames = new ArrayList();

			foreach (Elements.Action action in this._project.ActionList)
			{
				if ((bool)this._map[action.ShortLabel])
					listNames.Add(action.ShortLabel);
			}

			return listNames;
		}

		#endregion


	}
}

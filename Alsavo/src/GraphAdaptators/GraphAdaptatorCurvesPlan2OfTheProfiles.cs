using System.Collections;
using Alsavo.FormGraphs;
using Alsavo.ElementLists;
using Alsavo.Elements;
using Alsavo.Matrix;


namespace Alsavo.GraphAdaptators
{
	public class GraphAdaptatorCurvesPlan2OfTheProfiles : GraphAdaptatorCurves
	{
		#region Attributs     

		/// <summary>
		/// le tableau  des valeurs du tableau graphique
		/// </summary>
		private MatrixDefault _matrix;

		#endregion


		public GraphAdaptatorCurvesPlan2OfTheProfiles(Project project)
            : base(project)
        {
            FormTitle = XmlLabelHandler.GetMsg("Alsavo.Menu.Results.Plan2OfTheProfiles");
        }

		
		
		#region Méthodes

		/// <summary>
        /// Méthode dont le rôle est de récupérer les informations nécessaires à l'affichage du graphique
        /// </summary>
        private void getAllInformations()
        {
            int c = _project.ScenarioList.Count;

            int j = 0, i = 0;

            // Rows are sized to the checked policies only, columns to all scenarios.
            _matrix = new MatrixDefault(CountSelectedPolicies(), c);


            //si tableau politiques X scénarios non initialisé, on appelle GraphAdaptatorDataGridPoliciesScenarios pour le calculer
            if (_project.MatrixPoliciesScenarios == null)
            {
                // The policies × scenarios matrix is computed through its data grid adaptator with
                // the window hidden, then the flag is restored.
                _project.GraphAdaptatorGetByType(typeof(GraphAdaptatorDataGridPoliciesScenarios)).ShowFormGraph = false;
                _project.GraphAdaptatorGetByType(typeof(GraphAdaptatorDataGridPoliciesScenarios)).UpdateData();
                _project.GraphAdaptatorGetByType(typeof(GraphAdaptatorDataGridPoliciesScenarios)).ShowFormGraph = true;
            }
			
            int m = 0;
            foreach (Policy policy in this._project.PolicyList)
            {
                i = 0;
                while (i < c)
                {
                    // A policy short label absent from _map unboxes null and throws.
                    if ((bool)this._map[policy.ShortLabel])
                    {
                        _matrix[m, i] = this._project.MatrixPoliciesScenarios[j, i];
                    }
                    i++;
                }
                // m advances only for checked policies while j follows every policy, so checked
                // rows are packed to the top.
                if ((bool)this._map[policy.ShortLabel])
                    m++;
                j++;
            }
        }

		/// <summary>
		/// compte le nombre de politiques cochées
		/// </summary>
		private int CountSelectedPolicies()
		{
			int res = 0;
			foreach (Policy policy in _project.PolicyList)
				if ((bool)_map[policy.ShortLabel])
					res++;

			return res;
		}

		#endregion
		
		#region Méthodes

		/// <summary>
        /// Construit le tableau graphique. Ne le montre pas.
        /// </summary>
        protected override void ComputeAndDrawGraph()
        {
			// Built once so later rebuilds keep the user's checked policies.
			if (_map == null)
				FillMap(_project.PolicyList);

            ArrayList arrayListLabel = new ArrayList();
            ArrayList arrayListLegend = new ArrayList();
            FormTitle = XmlLabelHandler.GetMsg("Alsavo.Menu.Results.Plan2OfTheProfiles");

            FormGraphCurves formGraphCurves = (FormGraphCurves)FormGraphObject();
            formGraphCurves.Copyright = @"© WELVETEC-QUANENIX-ALSAVO";

            foreach (Scenario scenario in _project.ScenarioList)
                arrayListLegend.Add(scenario.ShortLabel);

            arrayListLabel = FillLabelList();

            getAllInformations();

			formGraphCurves.xLabel = XmlLabelHandler.GetMsg("DialogCurvesPlan2OfTheProfiles.xLabel");
			formGraphCurves.yLabel = XmlLabelHandler.GetMsg("DialogCurvesPlan2OfTheProfiles.yLabel");
            // Earlier curves are cleared before the new values are added.
            formGraphCurves.ClearValues();
            formGraphCurves.StringLabelList = arrayListLabel;
            formGraphCurves.AddValues(_matrix, arrayListLegend, arrayListLabel);

            formGraphCurves.UpdateData();
            if (_showFormGraph)
                formGraphCurves.Show();
            InterfaceHelp.DynamicHelp(formGraphCurves, XmlLabelHandler.GetMsg("PlanProfil2.LinkHelp"));
        }

		/// <summary>
		/// permet de remplir la liste des noms à afficher en fonction des politiques qui ont été sélectionnées
		/// </summary>
		/// <returns> listNames : la liste des politiques sélectionnées </returns>
		private ArrayList FillLabelList()
		{
			ArrayList listNames = new ArrayList();

			foreach (Policy policy in this._project.PolicyList)
			{
				if ((bool)this._map[policy.ShortLabel])
					listNames.Add(policy.ShortLabel);
			}

			return listNames;
		}

		#endregion


	}
}

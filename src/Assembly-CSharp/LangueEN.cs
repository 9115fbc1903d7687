using UnityEngine;
using System.Collections;

namespace AssemblyCSharp
{
	public class LangueEN : MonoBehaviour
	{
		public ArrayList langue;

		public void init(){
			langue = new ArrayList();
			//0
			langue.Add("Faire la manche");
			//1
			langue.Add("Arrêter de faire la manche");
			//2
			langue.Add("Vous faites la manche depuis");
			//3
			langue.Add("Vous avez gagné");
			//4
			langue.Add("Vous n'avez rien trouvé");
			//5
			langue.Add("Vous avez trouvé");
		}
	}
}

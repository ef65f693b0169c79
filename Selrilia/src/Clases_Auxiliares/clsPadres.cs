/*
 * Matches ring codes against individuals so that the father's and mother's IDs can be resolved.
 * Each clsPadres holds the two rings it looks for and the IDs found for them. Assigning either ID
 * through its property raises the encontrado flag. insertarPadres receives individuals one at a
 * time and records an individual's ID when its Anilla equals a still unresolved ring.
 * clsPadresLista collects entries through add and reports through encontado whether any entry
 * found a parent. It also builds a list of new IndividuoCompleto objects that have only Anilla
 * set, one per ring not already listed.
 */
using System;
using Selrilia.Clases;
using System.Collections.Generic;

namespace Selrilia.Clases_Auxiliares
{
    public class clsPadres
    {
        private int idnai;
        private int idpai;

        public bool encontrado { get; private set; }
        public int idpadre
        {
            get { return idpai; }
            // Any assignment, even of 0, sets encontrado to true.
            set { encontrado = true; idpai = value; }
        }
        public
        string AnillaPadre { get; set; }
        public int idMadre
        {
            get { return idnai; }
            set { encontrado = true; idnai = value; }
        }
        public string AnillaMadre { get; set; }

        public clsPadres(string _AnillaPadre, string _AnillaMadre)
        {
            AnillaMadre = _AnillaMadre;
            AnillaPadre = _AnillaPadre;
        }

        public void insertarPadres(IndividuoCompleto _item)
        {
            /*
            ** Ponemos el id de los padres en los parametros correspondientes
            ** en caso que el que esta en la lista sea el usado
            */
            if (idMadre < 1 || idpadre < 1)
            {
                // A match is taken only while the mother ID is still below 1 and the ring is
                // non-empty. After that, later individuals with the same ring are ignored, so the
                // first match wins.
                if ((idMadre < 1 && AnillaMadre != null) && (AnillaMadre != string.Empty && _item.Anilla.Equals(AnillaMadre)))
                    idMadre = _item.ID;

                if ((idpadre < 1 && AnillaPadre != null) && (AnillaPadre != string.Empty && _item.Anilla.Equals(AnillaPadre)))
                    idpadre = _item.ID;
            }
        }
    }

    public class clsPadresLista
    {
        private List<clsPadres> listaPadres = new List<clsPadres>();

        public List<IndividuoCompleto> GenerarListaProgenitores()
        {
            List<IndividuoCompleto> Padres = new List<IndividuoCompleto>();
            IndividuoCompleto individuo;
            foreach (var item in listaPadres)
            {
                /*
                 * Genrerar madre
                 */
                individuo = new IndividuoCompleto();
                individuo.Anilla = item.AnillaMadre;
                // For each entry the mother is added before the father, and a ring already in the
                // list is not added again. Example: two entries sharing mother ring A add A once.
                if (BuscarIndividuo(individuo.Anilla, Padres) == false)
                {
                    Padres.Add(individuo);
                }
                /*
                 * GEneramos el padre
                 */
                individuo = new IndividuoCompleto();
                individuo.Anilla = item.AnillaPadre;
                if (BuscarIndividuo(individuo.Anilla, Padres) == false)
                {
                    Padres.Add(individuo);
                }
            }

            return Padres;
        }

        public void InsertarPadres(List<IndividuoCompleto> lista)
        {
            try
            {
                foreach (var item in lista)
                {
                }
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        private bool BuscarIndividuo(string Anilla, List<IndividuoCompleto> lista)
        { 
            try
            {
                bool resultado = false;
                foreach (IndividuoCompleto item in lista)
                {
                    // String Equals compares ordinally, so rings that differ only in letter case
                    // do not match.
                    if (item.Anilla.Equals(Anilla))
                        return true;
                }
                return resultado;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public bool encontado()
        {
            bool resultado = false;
            // Returns true at the first entry whose encontrado is set; an empty list gives false.
            foreach (var item in this.listaPadres)
            {
                if (item.encontrado)
                {
                    return true;
                }
            }
            return resultado;
        }

        public void add(clsPadres _item)
        {
            try
            {
                this.listaPadres.Add(_item);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
    }

}

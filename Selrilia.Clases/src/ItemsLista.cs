using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using Selrilia.Clases.Util;

namespace Selrilia.Clases
{
    /// <summary>
    /// Clase ItemLista
    /// </summary>
    [Serializable]
    public class ItemsLista : BindingList<Item>
    {
        /// <summary>
        /// Constructor de la clase
        /// </summary>
        public ItemsLista(List<Item> _lista)
            : base()
        {
            if (_lista != null)
            {
                if (_lista.Count > 0)
                {
                    _lista.ForEach(it => this.Add(it));
                }
            }
        }

        public ItemsLista()
        {
        }

        /// <summary>
        /// Declaración booleana bolOrdenado que controla si esta o no ordenada la lista
        /// </summary>
        private Boolean bolOrdenado;

        /// <summary>
        /// Comando para Ordenar por línea.
        /// </summary>
        /// <param name="_pdDescriptor"> Propertydescriptor.</param>
        /// <param name="_lsdDireccion"> Dirección de clasificación.</param>
        protected override void ApplySortCore(PropertyDescriptor _pdDescriptor, ListSortDirection _lsdDireccion)
        {
            //instanciamos la lista
            List<Item> lsaItems = (List<Item>)Items;

            //Si la lista no es null, instanciamos el comparador
            if (lsaItems != null)
            {
                Comparador<Item> ComparadorDeItem = new Comparador<Item>(_pdDescriptor, _lsdDireccion);

                lsaItems.Sort(ComparadorDeItem);
                bolOrdenado = true;
                OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
            }
            else
            {
                bolOrdenado = false;
            }
        }

        /// <summary>
        /// Comando RemoveSortCore.
        /// Removemos el sort de la lista a false.
        /// </summary>
        protected override void RemoveSortCore()
        {
            bolOrdenado = false;
        }

        /// <summary>
        /// Implementamos la propiedad IsSortedCore
        /// </summary>
        protected override bool IsSortedCore
        {
            get
            {
                return bolOrdenado;
            }
        }

        /// <summary>
        /// Sobreescribimos la propiedad que nos indica si soporta sort
        /// </summary>
        protected override bool SupportsSortingCore
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Sobreescribimos la propiedad que nos indica si soporta la búsqueda
        /// </summary>
        protected override bool SupportsSearchingCore
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Sobreescribimos método Find
        /// </summary>
        /// <param name="_prop"> Property.</param>
        /// <param name="_key"> Clave.</param>
        /// <returns></returns>
        protected override int FindCore(PropertyDescriptor _prop, Object _key)
        {
            CompareInfo ComparadorConfiguraciones = CultureInfo.InvariantCulture.CompareInfo;

            CompareOptions OpcionesComparacion = CompareOptions.IgnoreCase | CompareOptions.IgnoreNonSpace;  //en este caso ignora mayus y acentos

            switch (_prop.Name)
            {
                case "ID":
                    Int32 intPrueba;
                    foreach (Item itPrueba in this)
                    {
                        //Obtenemos el valor de la prop ID
                        intPrueba = (Int32)_prop.GetValue(itPrueba);

                        //Lo convertimos a Int32
                        Int32 intClave = (Int32)_key;

                        //Comparamos los valores hasta encontrarlo
                        if (intPrueba == intClave)
                        {
                            return IndexOf(itPrueba);
                        }
                    }
                    break;
                case "Texto":
                    String strPropiedad;
                    String strClave;
                    Int32 intIndice = -1;


                    foreach (Item itPrueba in this)
                    {
                        intIndice++;
                        //Obtenemos el valor de la propiedad
                        strPropiedad = Convert.ToString(_prop.GetValue(itPrueba));


                        //Convertimos a string la clave
                        strClave = _key.ToString();

                        //Comparamos los valores hasta encontrarlo
                        if (ComparadorConfiguraciones.Compare(strPropiedad, strClave, OpcionesComparacion) == 0)
                        {
                            //key found! 
                            return intIndice;
                        }
                    }
                    break;
            }

            return -1;
        }

        /// <summary>
        /// Metodo BuscarID
        /// </summary>
        /// <param name="_ID">Identificador a buscar.</param>
        /// <returns> devuelve la posición del item en la lista, o -1.</returns>
        public int BuscarID(Int32 _ID)
        {
            return FindCore(TypeDescriptor.GetProperties(typeof(Item))["ID"], _ID);
        }

        /// <summary>
        /// Metodo BuscarTexto
        /// </summary>
        /// <param name="_texto">Texto a buscar.</param>
        /// <returns> devuelve la posición del item en la lista, o -1.</returns>
        public int BuscarTexto(String _texto)
        {
            return FindCore(TypeDescriptor.GetProperties(typeof(Item))["Texto"], _texto);
        }

        public void Ordenar()
        {
            this.ApplySortCore(TypeDescriptor.GetProperties(typeof(Item))["Orden"], ListSortDirection.Ascending);
        }

    }
}

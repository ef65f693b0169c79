// Sustituto de Crystal Reports (CrystalDecisions.CrystalReports.Engine): no dibuja ningún diseño.
// Guarda las filas que recibe SetDataSource, que muestra el visor y que ExportToDisk escribe
// como texto (una línea por fila, campos separados por ';'). Solo los miembros que llama el programa.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using CrystalDecisions.Shared;

namespace CrystalDecisions.CrystalReports.Engine
{
    public class ReportDocument
    {
        public string Name { get; set; }
        public DataDefinition DataDefinition { get; } = new DataDefinition();
        public ReportDefinition ReportDefinition { get; } = new ReportDefinition();
        public Database Database { get; } = new Database();
        public List<ReportDocument> Subreports { get; } = new List<ReportDocument>();

        /// <summary>
        /// Filas del informe (una lista de objetos o una tabla)
        /// </summary>
        internal object Datos { get; private set; }

        public void SetDataSource(object datos)
        {
            Datos = datos;
        }

        /// <summary>
        /// Escribe las filas en el fichero: una cabecera con los nombres de los campos y una línea por fila
        /// </summary>
        public void ExportToDisk(ExportFormatType formato, string ruta)
        {
            PropertyDescriptorCollection campos = ListBindingHelper.GetListItemProperties(Datos);
            using (StreamWriter fichero = new StreamWriter(ruta))
            {
                string[] valores = new string[campos.Count];
                for (int i = 0; i < campos.Count; i++)
                    valores[i] = campos[i].Name;
                fichero.WriteLine(string.Join(";", valores));
                foreach (object fila in (IEnumerable)ListBindingHelper.GetList(Datos))
                {
                    for (int i = 0; i < campos.Count; i++)
                        valores[i] = Convert.ToString(campos[i].GetValue(fila));
                    fichero.WriteLine(string.Join(";", valores));
                }
            }
        }
    }

    public class DataDefinition
    {
        public List<FormulaFieldDefinition> FormulaFields { get; } = new List<FormulaFieldDefinition>();
    }

    public class FormulaFieldDefinition
    {
        public string FormulaName { get; set; }
        public string Text { get; set; }
    }

    public class Database
    {
        public Tables Tables { get; } = new Tables();
    }

    public class Tables : List<Table>
    {
        public Table this[string nombre] { get { return Find(t => t.Name == nombre); } }
    }

    public class Table
    {
        public string Name { get; set; }
        internal object Datos { get; private set; }

        public void SetDataSource(object datos)
        {
            Datos = datos;
        }
    }

    public class ReportDefinition
    {
        public ReportObjects ReportObjects { get; } = new ReportObjects();
    }

    public class ReportObjects : List<ReportObject>
    {
        public ReportObject this[string nombre] { get { return Find(o => o.Name == nombre); } }
    }

    public class ReportObject
    {
        public string Name { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
    }
}

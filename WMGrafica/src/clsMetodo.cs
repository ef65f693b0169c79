/*
 * Builds complete HTML pages that draw Morris.js charts by taking fixed page templates and
 * replacing placeholder tokens such as <<datosGrafica>> or <VALORES_A_CAMBIAR> with JavaScript
 * object literals generated from the data. DibujaGraficaDonut emits one label/value pair per
 * slice, plus an optional value suffix. dibujarGraficaLinea picks one of two templates: a
 * date-based one, whose series keys come from the supplied name list, or a text-category one,
 * whose keys come from the first item's series. In both templates, each row gets a 0 for any
 * listed series it lacks. The pages load their scripts by relative name, so they must be saved
 * next to the copied resource files.
 */
using System;
using System.Collections.Generic;


namespace WMGrafica
{
    /// <summary>
    /// CLASE AUXILIAR
    /// </summary>
    class clsMetodo
    {

        /// <summary>
        /// Holds the Morris constructor name ("Morris.Line", "Morris.Area" or "Morris.Bar") for the
        /// current dibujarGraficaLinea call and is overwritten on every call.
        /// </summary>
        string tipo = "";
        public string DibujaGraficaDonut(List<WMGrafica.clsValoresRepresent> valor, string modificador)
        {
            string diccionariopuntos = "";

            // This text is spliced in after the data array: it adds a formatter option, closes the
            // options object and the Morris.Donut call, and opens a click handler whose body is
            // closed by the template's own "});". With any other suffix it stays empty, and the
            // template's "] });" closes the call directly.
            if (modificador == "$")
            {
                diccionariopuntos = ", formatter: function (x) { return x + '$'}}).on('click', function(i, row){ ";
            }
            else if (modificador == "€")
            {
                diccionariopuntos = ", formatter: function (x) { return x + '€'}}).on('click', function(i, row){ ";
            }
            else if (modificador == "%")
            {
                diccionariopuntos = ", formatter: function (x) { return x + '%'}}).on('click', function(i, row){ ";
            }

            List<clsValoresRepresent> temp = new List<clsValoresRepresent>();
            // temp refers to the caller's list itself, and the list created on the line above is
            // discarded.
            temp = valor;
            // The chart fills the div with id donut, and resizing the window reloads the page so
            // the donut is redrawn at the new size.
            string text = @"
<!DOCTYPE html PUBLIC ""-""//W3C//DTD XHTML 1.0 Transitional//EN"" ""http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd"">

<html xmlns=""http://www.w3.org/1999/xhtml"">
<head>  
<meta http-equiv='X-UA-Compatible' content='IE=9' />
<script src=""jquery.js""></script>
<script src=""raphael-min.js""></script>
<script src=""morris.js""></script>
<script src=""prettify.min.js""></script>
<script src=""example.js""></script>
<link rel=""stylesheet"" href=""example.css"">
<link rel=""stylesheet"" href=""prettify.min.css"">
<link rel=""stylesheet"" href=""morris.css"">
<meta charset=utf-8 />
<title>morris.js example</title>

<style type='text/css'>
		#donut {
            width: 98%; 
            height: 96%;
            margin: auto;
        }
       .ancho{
            width: 98%; 
            height: 96vh;
        margin: auto; 
        }
</style>
    <script>
$(document).ready(function () {
        Morris.Donut({
            element: 'donut',
            data: [
<<datosGrafica>>

            ] <<intoModif>> 

        });
$(window).resize(function() {
  location.reload();
});  
});

    </script>
</head>
<body class=""ancho"">
  <div id=""donut""></div>

</body>
</html>";

            string puntos = "";
            string coma = "";
            // Builds the data array with ", " between entries; an empty list yields an empty
            // array.
            for (int i = 0; i < temp.Count; i++)
            {
                // Backslashes are escaped before apostrophes so the escapes added for apostrophes
                // are not doubled; a label like it's becomes it\'s inside the single-quoted
                // JavaScript string. The value is printed with two decimals and any comma turned
                // into a dot, so under a comma-decimal culture 12.5 gives "12,50" and then 12.50,
                // as in {label: 'Ventas', value:12.50}.
                puntos = puntos + coma + @"{label: '" + temp[i].Nombre.Replace("\\", "\\\\").Replace("'", "\\'") + "', value:" + temp[i].Valor.ToString("0.00").Replace(",", ".") + @"}";
                coma = ", ";


            }
            text = text.Replace("<<datosGrafica>>", puntos);
            text = text.Replace("<<intoModif>>", diccionariopuntos);
            return text;
        }


        public string dibujarGraficaLinea(List<WMGrafica.clsValores> valor, string tip, string tipFecha, List<string> listaNombreValores)
        {
            List<WMGrafica.clsValores> principallist = new List<clsValores>();
            // principallist is the caller's list, not a copy, so the strValorEjeX values assigned
            // in the category branch below change the caller's objects.
            principallist = valor;
            if (principallist != null)
            {
                // tip is "Line", "Area" or "Bar" as passed by the control.
                tipo = "Morris." + tip;

                string formatofecha = tipFecha;
                string modifFech = "";
                // Each option becomes an xLabelFormat function for the date template; JavaScript's
                // getMonth is zero-based, hence the +1. The leading and trailing commas are needed
                // because the text is inserted between "xkey: 'y'" and "ykeys".
                if (formatofecha == "Y")
                {
                    modifFech = ",xLabelFormat: function(y) { return y.getFullYear(); },";
                }
                else if (formatofecha == "Y/M")
                {
                    modifFech = ",xLabelFormat: function(y) { return y.getFullYear()+'/'+(y.getMonth()+1); },";
                }
                else if (formatofecha == "Y/M/D")
                {
                    modifFech = ",xLabelFormat: function(y) { return y.getFullYear()+'/'+(y.getMonth()+1)+'/'+y.getDate(); },";
                }
                else if (formatofecha == "M/Y")
                {
                    modifFech = ",xLabelFormat: function(y) { return (y.getMonth()+1)+'/'+y.getFullYear(); },";
                }
                else if (formatofecha == "D/M")
                {
                    modifFech = ",xLabelFormat: function(y) { return y.getDate()+'/'+(y.getMonth()+1) },";
                }
                else if (formatofecha == "M/D")
                {
                    modifFech = ",xLabelFormat: function(y) { return (y.getMonth()+1)+'/'+y.getDate() },";
                }
                else if (formatofecha == "D/M/Y")
                {
                    modifFech = ",xLabelFormat: function(y) { return y.getDate()+'/'+(y.getMonth()+1)+'/'+y.getFullYear(); },";
                }
                // The date template is used only when the first item carries a real date and the
                // chart is not a bar chart; bar charts always go to the category template, where
                // dates are turned into text labels.
                if (principallist.Count > 0 && principallist[0].fecha != DateTime.MinValue && tip != "Bar")
                {
                    // On resize this template only resets the graph div's height to the window
                    // height and relies on the chart's resize option to redraw.
                    string text = @"
<!DOCTYPE html PUBLIC ""-""//W3C//DTD XHTML 1.0 Transitional//EN"" ""http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd"">

<html xmlns=""http://www.w3.org/1999/xhtml"">
<head>  
<meta http-equiv='X-UA-Compatible' content='IE=9' />
<script src=""jquery.js""></script>
<script src=""raphael-min.js""></script>
<script src=""morris.js""></script>
<script src=""prettify.min.js""></script>
<script src=""example.js""></script>
<link rel=""stylesheet"" href=""example.css"">
<link rel=""stylesheet"" href=""prettify.min.css"">
<link rel=""stylesheet"" href=""morris.css"">

<title></title>
    <style type='text/css'>
        .clas
        {
            font-family:Arial;
            color:Green;
            height: 96%;
            width: 98%;

        }
        .clas1
        {
            font-family:Arial;
        
        }
		#graph {
            width: 98%; 
            height: 96vh;
            margin: auto 
        }
    
        </style>
<script>
$(document).ready(function () {

var day_data = [ <VALORES_A_CAMBIAR>
];
<<Morris.Tipo>> ({
  element: 'graph',
  resize:true,

  data: day_data,
  xkey: 'y' <<tipoFecha>>
  ykeys: [ <<clavesY>> ],
  labels: [ <<labelsY>> ],hideHover:true
});
 
$(window).resize(function() {
  $(""#graph"").css(""height"", window.innerHeight)});
});  
  
 

</script>

</head>
<body class=""clas"">


    <div id=""graph""></div>



</body>
</html>";
                    string jsSource = "";
                    string coma = "";
                    string replace = "";
                    for (int i = 0; i < principallist.Count; i++)
                    {
                        // Each row starts with y set to the item's date written as "yyyy-MM-dd
                        // HH:mm"; rows are joined by a bare comma.
                        jsSource = jsSource + coma + @"{y: '" + principallist[i].fecha.ToString("yyyy-MM-dd HH:mm") + "'";
                        coma = ",";
                        for (int j = 0; j < principallist[i].ValoresEjeY.Count; j++)
                        {
                            // Series keys drop spaces, dots and commas so they form plain
                            // JavaScript property names; "Ventas 1.5" becomes Ventas15. The same
                            // rule is applied to clavesY below, so the keys and the data match.
                            replace = principallist[i].ValoresEjeY[j].Nombre.ToString().Replace(" ", "");
                            replace = replace.Replace(".", "").Replace(",", "");
                            replace = replace.Replace(" ", "");
                            jsSource = jsSource + coma + @" " + replace + ":" + principallist[i].ValoresEjeY[j].Valor.ToString("0.00").Replace(",", ".");
                            // Compares by reference against the last series object, so the
                            // missing-series check runs once per row, after all of that row's
                            // values are written.
                            if (principallist[i].ValoresEjeY[principallist[i].ValoresEjeY.Count - 1] == principallist[i].ValoresEjeY[j])
                            {
                                //COMPROBACION SI EN LA LISTA DE LABELS HAY ALGUN MISSING...
                                int miss = 0;
                                // Each listed name that matches no series Nombre exactly, before
                                // key normalization, is added with value 0 so every row has every
                                // series; with names A and B and a row holding only A at 3, the
                                // row ends ", A:3.00, B:0}".
                                for (int H = 0; H < listaNombreValores.Count; H++)
                                {
                                    miss = 0;
                                    for (int g = 0; g < principallist[i].ValoresEjeY.Count; g++)
                                    {
                                        if (principallist[i].ValoresEjeY[g].Nombre == listaNombreValores[H])
                                        {
                                            miss = 1;
                                        }
                                    }
                                    if (miss == 0)
                                    {
                                        replace = listaNombreValores[H].Replace(" ", "");
                                        replace = replace.Replace(".", "").Replace(",", "");
                                        replace = replace.Replace(" ", "");
                                        jsSource = jsSource + coma + @" " + replace + ":0";
                                    }
                                }
                            }

                        }
                        jsSource = jsSource + @"}";

                    }
                    text = text.Replace("<VALORES_A_CAMBIAR>", jsSource);
                    string clavesY = "";
                    coma = "";
                    string Y = "";
                    string Ylab = "";
                    // Keys use the normalized names and labels use the original names, both in the
                    // order of listaNombreValores, so "Ventas netas" gives key 'Ventasnetas' and
                    // label 'Ventas netas'.
                    for (int i = 0; i < listaNombreValores.Count; i++)
                    {
                        Ylab = Ylab + coma + @"'" + listaNombreValores[i] + @"'";
                        Y = listaNombreValores[i].Replace(" ", "");
                        Y = Y.Replace(",", "");
                        Y = Y.Replace(".", "");
                        clavesY = clavesY + coma + @"'" + Y + @"'";
                        coma = ", ";

                    }
                    text = text.Replace("<<clavesY>>", clavesY);
                    text = text.Replace("<<labelsY>>", Ylab);
                    text = text.Replace("<<Morris.Tipo>>", tipo);
                    text = text.Replace("<<tipoFecha>>", modifFech);
                    return text;
                }
                else
                {
                    // In the category template the x axis shows the text in y, the axis label
                    // comes from the first item's Nombre, and resizing reloads the page.
                    string text = @"
<!DOCTYPE html PUBLIC ""-""//W3C//DTD XHTML 1.0 Transitional//EN"" ""http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd"">

<html xmlns=""http://www.w3.org/1999/xhtml"">
<head>  

<meta http-equiv='X-UA-Compatible' content='IE=9' />
<script src=""jquery.js""></script>
<script src=""raphael-min.js""></script>
<script src=""morris.js""></script>
<script src=""prettify.min.js""></script>
<script src=""example.js""></script>
<link rel=""stylesheet"" href=""example.css"">
<link rel=""stylesheet"" href=""prettify.min.css"">
<link rel=""stylesheet"" href=""morris.css"">

<title></title>
    <style type='text/css'>
        .clas
        {
            font-family:Arial;
            height: 96%;
            width: 98%;

        }
        .clas1
        {
            font-family:Arial;
        
        }
		#graph {
            width: 98%; 
            height: 96vh;
            margin: auto 
        }
    
        </style>
</head>
<body class=""clas"">
<form>

    <div id=""graph"" class=""clas""></div>

</form>
<script>
$(document).ready(function () {

var day_data = [ <VALORES_A_CAMBIAR>
];
<<Morris.Tipo>> ({
  element: 'graph',
  resize:true,
  data: day_data,
  xkey: 'y',
  xlabel:' <<labelx>> ',
  ykeys: [ <<clavesY>> ],
  labels: [<<labelsY>>],hideHover:true
});
$(window).resize(function() {
  location.reload()});
});

 
</script>

</body>
</html>";
                    string jsSource = "";
                    string coma = "";
                    string replace = "";
                    //COMPROBAMOS SI NO ESTA RELLENA LA LISTA
                    if (principallist.Count > 0 && (principallist[0].strValorEjeX != null || tip == "Bar"))
                    {//EN ESTE CASO HAY VALORES EN LA LISTA A PINTAR PERO CON UN VALOR X NO UNA FECHA           
                        // This branch needs at least one item, plus either a bar chart or a first
                        // item with strValorEjeX set. When a date format was chosen, strValorEjeX
                        // is rewritten from fecha with the matching .NET pattern; with no format,
                        // the caller's strValorEjeX is used as is.
                        for (int r = 0; r < principallist.Count; r++)
                        {
                            if (tipFecha == "Y")
                            {
                                principallist[r].strValorEjeX = principallist[r].fecha.ToString("yyyy");
                            }
                            else if (tipFecha == "Y/M")
                            {
                                principallist[r].strValorEjeX = principallist[r].fecha.ToString("yyyy/MM");

                            }
                            else if (formatofecha == "Y/M/D")
                            {
                                principallist[r].strValorEjeX = principallist[r].fecha.ToString("yyyy/MM/dd");
                            }
                            else if (formatofecha == "M/Y")
                            {
                                principallist[r].strValorEjeX = principallist[r].fecha.ToString("MM/yyyy");

                            }
                            else if (formatofecha == "D/M")
                            {
                                principallist[r].strValorEjeX = principallist[r].fecha.ToString("dd/MM");

                            }
                            else if (formatofecha == "M/D")
                            {
                                principallist[r].strValorEjeX = principallist[r].fecha.ToString("MM/dd");

                            }
                            else if (formatofecha == "D/M/Y")
                            {
                                principallist[r].strValorEjeX = principallist[r].fecha.ToString("dd/MM/yyyy");
                            }

                            // strValorEjeX is read for every item here, so each item must have one
                            // by this point.
                            jsSource = jsSource + coma + @"{y: '" + principallist[r].strValorEjeX.ToString() + "'";
                            coma = ",";

                            for (int j = 0; j < principallist[r].ValoresEjeY.Count; j++)
                            {
                                // Keys here drop only spaces and dots and keep commas, matching
                                // the rule used for clavesY below.
                                replace = principallist[r].ValoresEjeY[j].Nombre.ToString().Replace(" ", "").Replace(".", "");
                                jsSource = jsSource + coma + @" " + replace + ":" + principallist[r].ValoresEjeY[j].Valor.ToString("0.00").Replace(",", ".");
                                if (principallist.Count > 0 && principallist[r].ValoresEjeY[principallist[r].ValoresEjeY.Count - 1] == principallist[r].ValoresEjeY[j])
                                {
                                    //COMPROBACION SI EN LA LISTA DE LABELS HAY ALGUN MISSING...
                                    int miss = 0;
                                    // Same zero fill as in the date branch, using this branch's
                                    // key rule.
                                    for (int H = 0; H < listaNombreValores.Count; H++)
                                    {
                                        miss = 0;
                                        for (int g = 0; g < principallist[r].ValoresEjeY.Count; g++)
                                        {
                                            if (principallist[r].ValoresEjeY[g].Nombre == listaNombreValores[H])
                                            {
                                                miss = 1;
                                            }
                                        }
                                        if (miss == 0)
                                        {
                                            replace = listaNombreValores[H].Replace(" ", "");

                                            replace = replace.Replace(".", "");
                                            replace = replace.Replace(" ", "");
                                            jsSource = jsSource + coma + @" " + replace + ":0";

                                        }
                                    }
                                }

                            }
                            jsSource = jsSource + @"}";



                        }
                        text = text.Replace("<VALORES_A_CAMBIAR>", jsSource);
                        string clavesY = "";
                        coma = "";
                        string Y = "";
                        string Ylab = "";
                        // Keys and labels come only from the first item's series, so a series that
                        // appears only in later rows is written into the data but not plotted.
                        for (int i = 0; i < principallist[0].ValoresEjeY.Count; i++)
                        {
                            Ylab = Ylab + coma + @"'" + principallist[0].ValoresEjeY[i].Nombre.ToString() + @"'";
                            Y = principallist[0].ValoresEjeY[i].Nombre.ToString().Replace(" ", "").Replace(".", "");
                            clavesY = clavesY + coma + @"'" + Y + @"'";
                            coma = ", ";

                        }
                        text = text.Replace("<<clavesY>>", clavesY);
                        text = text.Replace("<<labelsY>>", Ylab);
                        text = text.Replace("<<Morris.Tipo>>", tipo);
                        // The x-axis label is the first item's Nombre.
                        text = text.Replace("<<labelx>>", principallist[0].Nombre);
                        return text;
                    }
                    else//AL NO ESTAR RELLENADA LA LISTA LO MULO ES PINTAR EL HTML NADA MAS
                    {
                        // Reached when the list is empty, or for line and area charts when the
                        // first item has neither a real date nor strValorEjeX; the template is
                        // returned without any token replaced.
                        return text;
                    }

                }

            }
            else
            {
                // A null list raises an exception here instead of producing a page.
                throw new Exception("no has pasado Valores");
            }




        }

    }
}

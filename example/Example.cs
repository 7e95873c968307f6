// Plays the host's part: creates KPePerco, points it at the application server and runs the commands read from standard input,
// one a line, fields separated by '|': the method's name as KPePerco spells it, then its arguments.
namespace Example {

    public static class Example {

        public static void Main(string[] args) {
            KPePercoBD.KPePerco kpe = new KPePercoBD.KPePerco();
            // Needs two arguments: the server address with its port, such as localhost:8523, and
            // the service name, such as KPePercoWCF. With fewer, it throws before any input is
            // read.
            kpe.Set_Appserver(args[0], args[1]);
            // Shared by every AS_ call across lines and passed by reference, so whatever one call
            // leaves in it is handed to the next call and printed after each.
            object ownerData = null;
            string linea;
            while ((linea = System.Console.ReadLine()) != null) {
                // An empty line gives one empty field, which falls to the default case and prints
                // "error: " alone.
                string[] campos = linea.Split('|');
                // Fields after the method name, e.g. "Generic|a|b" gives {"a", "b"}.
                object[] resto = Desde(campos, 1);
                object datos, parametros;
                string error;
                int cuenta;
                // Only COMException, the form in which server errors reach this side, is caught
                // and printed. A missing field or a non-numeric count throws something else, which
                // ends the program without reaching Dispose.
                try {
                    switch (campos[0]) {
                        case "ProgramLogin":
                            Escribir(campos[0], kpe.ProgramLogin(resto, out datos, out error), datos, error);
                            break;
                        case "AsignaEmpresa":
                            kpe.AsignaEmpresa(resto);
                            Escribir(campos[0]);
                            break;
                        case "Generic":
                            Escribir(campos[0], kpe.Generic(resto, out datos), datos);
                            break;
                        case "BuscarFechaServidor":
                            Escribir(campos[0], kpe.BuscarFechaServidor());
                            break;
                        case "ActualizarSalidas":
                            kpe.ActualizarSalidas(campos[1]);
                            Escribir(campos[0]);
                            break;
                        case "BuscarPathProgramaArreglo":
                            // Fields 1 to 3 are the parameters, user type and user code, and the
                            // programs start at field 4, e.g.
                            // "BuscarPathProgramaArreglo|-x|A|ana|nomina|contab" passes {"nomina",
                            // "contab"}.
                            kpe.BuscarPathProgramaArreglo(Desde(campos, 4), campos[1], campos[2], campos[3], out datos);
                            Escribir(campos[0], datos);
                            break;
                        case "GenerarRMT":
                            Escribir(campos[0], kpe.GenerarRMT(resto));
                            break;
                        case "EjecutarSQL":
                            Escribir(campos[0], kpe.EjecutarSQL(resto, out datos, out error), datos, error);
                            break;
                        case "AS_ApplyUpdates":
                            // Field 1 is the provider and the remaining fields form the delta,
                            // with MaxErrors fixed at 0.
                            Escribir(campos[0], kpe.AS_ApplyUpdates(campos[1], Desde(campos, 2), 0, out cuenta, ref ownerData), cuenta, ownerData);
                            break;
                        case "AS_GetRecords":
                            // Fields are provider, record count and command text; any further
                            // fields become the parameters, and with none DBNull.Value is sent,
                            // e.g. "AS_GetRecords|registros|-1|select". The parameters are printed
                            // as they come back by reference.
                            parametros = campos.Length > 4 ? (object)Desde(campos, 4) : System.DBNull.Value;
                            Escribir(campos[0], kpe.AS_GetRecords(campos[1], int.Parse(campos[2]), out cuenta, 0, campos[3], ref parametros, ref ownerData), cuenta, parametros, ownerData);
                            break;
                        case "AS_GetProviderNames":
                            Escribir(campos[0], kpe.AS_GetProviderNames());
                            break;
                        case "AS_GetParams":
                            Escribir(campos[0], kpe.AS_GetParams(campos[1], ref ownerData), ownerData);
                            break;
                        case "AS_Execute":
                            // Printed after the call, since the parameters come back by reference.
                            parametros = Desde(campos, 3);
                            kpe.AS_Execute(campos[1], campos[2], ref parametros, ref ownerData);
                            Escribir(campos[0], parametros, ownerData);
                            break;
                        case "AS_RowRequest":
                            Escribir(campos[0], kpe.AS_RowRequest(campos[1], campos[2], int.Parse(campos[3]), ref ownerData), ownerData);
                            break;
                        case "AS_DataRequest":
                            // Same rule as AS_GetRecords: data from field 2 on, or DBNull.Value
                            // when there is none.
                            Escribir(campos[0], kpe.AS_DataRequest(campos[1], campos.Length > 2 ? (object)Desde(campos, 2) : System.DBNull.Value));
                            break;
                        default:
                            System.Console.WriteLine("error: " + campos[0]);
                            break;
                    }
                }
                catch (System.Runtime.InteropServices.COMException ex) {
                    System.Console.WriteLine("error: " + ex.Message);
                }
            }
            kpe.Dispose();
        }

        private static object[] Desde(string[] campos, int inicio) {
            // Max keeps the length at zero when inicio equals the field count, so a command with
            // no trailing fields gets an empty array.
            object[] retorno = new object[System.Math.Max(campos.Length - inicio, 0)];
            System.Array.Copy(campos, inicio, retorno, 0, retorno.Length);
            return retorno;
        }

        private static void Escribir(string metodo, params object[] valores) {
            // A call without values, such as AsignaEmpresa, prints the name followed by a trailing
            // space.
            System.Console.WriteLine(metodo + " " + string.Join(" ", System.Array.ConvertAll(valores, Texto)));
        }

        private static string Texto(object valor) {
            object[] arreglo = valor as object[];
            // Nested arrays print recursively in brackets, e.g. {"E01", {"a"}} gives "[E01, [a]]".
            // Null and DBNull.Value both print as an empty string through Convert.ToString.
            return arreglo != null ? "[" + string.Join(", ", System.Array.ConvertAll(arreglo, Texto)) + "]" : System.Convert.ToString(valor);
        }
    }
}

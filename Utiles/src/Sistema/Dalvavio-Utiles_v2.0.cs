/*
 * Wraps Windows facilities behind static helpers: registry values, shell-folder paths, WMI
 * hardware queries, Environment and DNS facts, regsvr32/regasm/gacutil launches, service control,
 * file operations, version comparison and INI files through kernel32 profile calls. Most methods
 * catch every exception and report failure as false, an empty string or null instead of throwing.
 * A few methods build on others: ObtenerRutaEspecial reads through LeerValorRegistro,
 * ModificarEntradaRegistro deletes and then writes, CrearINI calls CrearFichero, and
 * CompararVersionesFicheros compares strings from ObtenerVersionFichero. The WMI methods share one
 * shape: fields joined by ';' per device, devices joined by '·', and the whole string split on '·'
 * at the end. No class keeps fields or state, so calls need no order.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Management;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.ServiceProcess;
using System.Windows.Forms;
using System.Net;
namespace Sistema
{
	public static class Registro
    {
		
		/// <summary>
		/// rutaNodo must start with a root name such as HKEY_CURRENT_USER. A missing value makes
		/// GetValue hand back retornoDefecto. A missing key makes GetValue return null, so ToString
		/// throws and the catch returns retornoDefecto as well.
		/// </summary>
		public static string LeerValorRegistro(string rutaNodo, string nombreClave, string retornoDefecto)
		{
			string result;
			try
			{
				result = Microsoft.Win32.Registry.GetValue(rutaNodo, nombreClave, (object) retornoDefecto).ToString();
			}
			catch
			{
				result = retornoDefecto;
			}

			return result;
		}
		
		/// <summary>
		/// SetValue creates the key if it is absent and picks the registry value kind from the
		/// runtime type of valorClave. Any exception, such as a bad root name or denied access,
		/// becomes false.
		/// </summary>
		public static bool EscribirValorRegistro(string rutaNodo, string nombreClave, object valorClave)
		{
			bool result;
			try
			{
				Microsoft.Win32.Registry.SetValue(rutaNodo, nombreClave, valorClave);
				result = true;
			}
			catch
			{
				result = false;
			}

			return result;
		}
		
		/// <summary>
		/// Unlike EscribirValorRegistro, rutaNodo here is relative to HKEY_CURRENT_USER; the prefix
		/// is added for the write. The delete step removes a subkey named nombreNodo, while the
		/// write sets a value of that name in rutaNodo itself. The write runs only if the delete
		/// step returned true.
		/// </summary>
		public static bool ModificarEntradaRegistro(string rutaNodo, string nombreNodo, object nuevoValorClave)
		{
			bool result;
			if (Registro.EliminarEntradaRegistro(rutaNodo, nombreNodo, false))
			{
				result = Registro.EscribirValorRegistro("HKEY_CURRENT_USER\\" + rutaNodo, nombreNodo, nuevoValorClave);
			}
				else
			{
				result = false;
			}

			return result;
		}
		
		/// <summary>
		/// rutaNodo is opened for writing under HKEY_CURRENT_USER. If it does not exist, OpenSubKey
		/// returns null and the next call throws, giving false.
		/// </summary>
		public static bool EliminarEntradaRegistro(string rutaNodo, string nombreNodo, bool EliminarArbol)
		{
			bool result;
			try
			{
				Microsoft.Win32.RegistryKey registryKey = Microsoft.Win32.Registry.CurrentUser;
				registryKey = registryKey.OpenSubKey(rutaNodo, true);
				if (EliminarArbol)
				{
					// Removes the subkey and everything under it; a missing subkey throws and
					// gives false.
					registryKey.DeleteSubKeyTree(nombreNodo);
				}
				else
				{
					// Passing false makes a missing subkey succeed quietly. A subkey that still
					// has children throws and gives false.
					registryKey.DeleteSubKey(nombreNodo, false);
				}

				result = true;
			}
			catch
			{
				result = false;
			}

			return result;
		}
	}
	
	public static class CarpetasEspeciales
	{
		
		/// <summary>
		/// Maps the enum to a value name under the Shell Folders key; MYDOCS reads the value
		/// "PERSONAL". Any enum value not listed leaves the name empty and returns "" without
		/// touching the registry. A missing registry value also gives "", through the default
		/// passed to LeerValorRegistro.
		/// </summary>
		public static string ObtenerRutaEspecial(CarpetaEspecial Carpeta)
		{
			string retornoDefecto = "";
			switch (Carpeta)
			{
				case CarpetaEspecial.DESKTOP:
					retornoDefecto = "DESKTOP";
					break;
				case CarpetaEspecial.FAVORITES:
					retornoDefecto = "FAVORITES";
					break;
				case CarpetaEspecial.FONTS:
					retornoDefecto = "FONTS";
					break;
				case CarpetaEspecial.MYDOCS:
					retornoDefecto = "PERSONAL";
					break;
				case CarpetaEspecial.PROGRAMS:
					retornoDefecto = "PROGRAMS";
					break;
				case CarpetaEspecial.SENDTO:
					retornoDefecto = "SENDTO";
					break;
				case CarpetaEspecial.STARTUP:
					retornoDefecto = "STARTUP";
					break;
			}
			string result;
			if (retornoDefecto == "")
			{
				result = "";
			}
			else
			{
				result = Registro.LeerValorRegistro("HKEY_CURRENT_USER\\SOFTWARE\\MICROSOFT\\WINDOWS\\CURRENTVERSION\\EXPLORER\\SHELL FOLDERS", retornoDefecto, "");
			}

			return result;
		}
	}
	
	public static class InfoSistema
	{
		
		public static string SistemaOperativo()
		{
			// Joins the platform enum name, a space and the four-part OS version number.
			return Environment.OSVersion.Platform.ToString() + " " + Environment.OSVersion.Version.ToString();
		}
		
		public static string ServicePackInstalado()
		{
			// VersionString already combines the platform, version and any service-pack text in
			// one string.
			return Environment.OSVersion.VersionString;
		}
		
		public static string CarpetaSistemaOperativo()
		{
			return Environment.SystemDirectory.ToString();
		}
		
		public static string NombreEquipo()
		{
			return Environment.MachineName.ToString();
		}
		
		public static string NombreDominio()
		{
			return Environment.UserDomainName.ToString();
		}
		
		public static string UsuarioActual()
		{
			return Environment.UserName.ToString();
		}
		
		
		/// <summary>
		/// Each element reads "Name;Model;SizeGB;InterfaceType;Partitions;Signature". num only
		/// tells the first device apart, so no '·' is put before it. With no disks the text stays
		/// "" and Split returns one empty element, not an empty array. Any failure returns null.
		/// </summary>
		public static string[] DiscosDuros()
		{
			string text = "";
			int num = 1;
			string[] result;
			try
			{
				ManagementObjectSearcher managementObjectSearcher = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_DiskDrive");
				foreach (ManagementObject managementObject in managementObjectSearcher.Get())
				{
					if (num == 1)
					{
						// Size is bytes divided by 1024 three times with integer truncation:
						// 500107862016 gives 488386584, then 476940, then 465. A null size makes
						// ToString throw, so the whole call returns null. Other null properties
						// concatenate as empty text.
						text = managementObject["Name"] + ";" + managementObject["Model"] + ";" + Convert.ToString(Convert.ToInt64(managementObject["size"].ToString()) / 1024L / 1024L / 1024L) + ";" + managementObject["InterfaceType"] + ";" + managementObject["Partitions"] + ";" + managementObject["Signature"];
					}
					else
					{
						text = string.Concat(new object[]
						{
							text,
							"·",
							managementObject["Name"],
							";",
							managementObject["Model"],
							";",
							Convert.ToString(Convert.ToInt64(managementObject["size"].ToString()) / 1024L / 1024L / 1024L),
							";",
							managementObject["InterfaceType"],
							";",
							managementObject["Partitions"],
							";",
							managementObject["Signature"]
						});
					}
					num++;
				}
				result = text.Split(new char[]
				{
					'·'
				});
			}
			catch
			{
				result = null;
			}

			return result;
		}
		
		/// <summary>
		/// Each element reads "Name;Caption;Manufacturer;MaxClockSpeed;ProcessorID", one per
		/// processor object returned. Null properties become empty fields, and any exception
		/// returns null.
		/// </summary>
		public static string[] Procesadores()
		{
			int num = 1;
			string text = "";
			string[] result;
			try
			{
				ManagementObjectSearcher managementObjectSearcher = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_Processor");
				foreach (ManagementObject managementObject in managementObjectSearcher.Get())
				{
					if (num == 1)
					{
						text = managementObject["Name"] + ";" + managementObject["Caption"] + ";" + managementObject["Manufacturer"] + ";" + managementObject["MaxClockSpeed"] + ";" + managementObject["ProcessorID"];
					}
					else
					{
						text = string.Concat(new object[]
						{
							text,
							"·",
							managementObject["Name"],
							";",
							managementObject["Caption"],
							";",
							managementObject["Manufacturer"],
							";",
							managementObject["MaxClockSpeed"],
							";",
							managementObject["ProcessorID"]
						});
					}
					num++;
				}
				result = text.Split(new char[]
				{
					'·'
				});
			}
			catch
			{
				result = null;
			}

			return result;
		}
		
		/// <summary>
		/// Each element is the TotalPhysicalMemory text of one configuration object. A null
		/// property makes ToString throw, and any failure, including a failed query, returns null.
		/// </summary>
		public static string[] Memoria()
		{
			int num = 1;
			string text = "";
			string[] result;
			try
			{
				ManagementObjectSearcher managementObjectSearcher = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_LogicalMemoryConfiguration");
				foreach (ManagementObject managementObject in managementObjectSearcher.Get())
				{
					if (num == 1)
					{
						text = managementObject["TotalPhysicalMemory"].ToString();
					}
					else
					{
						text = text + "·" + managementObject["TotalPhysicalMemory"].ToString();
					}
					num++;
				}
				result = text.Split(new char[]
				{
					'·'
				});
			}
			catch
			{
				result = null;
			}

			return result;
		}
		
		/// <summary>
		/// Each element reads "ProductName;Manufacturer" for one sound device.
		/// </summary>
		public static string[] TarjetaSonido()
		{
			int num = 1;
			string text = "";
			string[] result;
			try
			{
				ManagementObjectSearcher managementObjectSearcher = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM  Win32_SoundDevice");
				foreach (ManagementObject managementObject in managementObjectSearcher.Get())
				{
					if (num == 1)
					{
						text = managementObject["ProductName"] + ";" + managementObject["Manufacturer"];
					}
					else
					{
						text = string.Concat(new object[]
						{
							text,
							"·",
							managementObject["ProductName"],
							";",
							managementObject["Manufacturer"]
						});
					}
					num++;
				}
				result = text.Split(new char[]
				{
					'·'
				});
			}
			catch
			{
				result = null;
			}

			return result;
		}
		
		/// <summary>
		/// Each element reads "Caption;AdapterRAM in MB".
		/// </summary>
		public static string[] TarjetaVideo()
		{
			int num = 1;
			string text = "";
			string[] result;
			try
			{
				ManagementObjectSearcher managementObjectSearcher = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM  Win32_VideoController");
				foreach (ManagementObject managementObject in managementObjectSearcher.Get())
				{
					if (num == 1)
					{
						// Convert.ToInt64 turns a null AdapterRAM into 0, so a missing size gives
						// "0" rather than failing. This differs from DiscosDuros, which calls
						// ToString first. Bytes are divided twice by 1024: 268435456 gives 256.
						text = managementObject["Caption"] + ";" + Convert.ToString(Convert.ToInt64(managementObject["AdapterRAM"]) / 1024L / 1024L);
					}
					else
					{
						text = string.Concat(new object[]
						{
							text,
							"·",
							managementObject["Caption"],
							";",
							Convert.ToString(Convert.ToInt64(managementObject["AdapterRAM"]) / 1024L / 1024L)
						});
					}
					num++;
				}
				result = text.Split(new char[]
				{
					'·'
				});
			}
			catch
			{
				result = null;
			}

			return result;
		}
		
		/// <summary>
		/// Queries the same WMI class as TarjetaVideo, but each element reads
		/// "horizontal;vertical;colors" for the adapter's current mode.
		/// </summary>
		public static string[] ConfiguracionVideo()
		{
			int num = 1;
			string text = "";
			string[] result;
			try
			{
				ManagementObjectSearcher managementObjectSearcher = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM  Win32_VideoController");
				foreach (ManagementObject managementObject in managementObjectSearcher.Get())
				{
					if (num == 1)
					{
						text = managementObject["CurrentHorizontalResolution"] + ";" + managementObject["CurrentVerticalResolution"] + ";" + managementObject["CurrentNumberOfColors"];
					}
					else
					{
						text = string.Concat(new object[]
						{
							text,
							"·",
							managementObject["CurrentHorizontalResolution"],
							";",
							managementObject["CurrentVerticalResolution"],
							";",
							managementObject["CurrentNumberOfColors"]
						});
					}
					num++;
				}
				result = text.Split(new char[]
				{
					'·'
				});
			}
			catch
			{
				result = null;
			}

			return result;
		}
		
		/// <summary>
		/// Each element reads "Caption;Manufacturer;TransferRate" for one optical drive.
		/// </summary>
		public static string[] UnidadesCDRom()
		{
			int num = 1;
			string text = "";
			string[] result;
			try
			{
				ManagementObjectSearcher managementObjectSearcher = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM  Win32_CDROMDrive");
				foreach (ManagementObject managementObject in managementObjectSearcher.Get())
				{
					if (num == 1)
					{
						text = managementObject["Caption"] + ";" + managementObject["Manufacturer"] + ";" + managementObject["TransferRate"];
					}
					else
					{
						text = string.Concat(new object[]
						{
							text,
							"·",
							managementObject["Caption"],
							";",
							managementObject["Manufacturer"],
							";",
							managementObject["TransferRate"]
						});
					}
					num++;
				}
				result = text.Split(new char[]
				{
					'·'
				});
			}
			catch
			{
				result = null;
			}

			return result;
		}
		
		/// <summary>
		/// One caption per USB hub object. A null Caption throws on ToString and makes the whole
		/// result null.
		/// </summary>
		public static string[] DispositivosUSB()
		{
			int num = 1;
			string text = "";
			string[] result;
			try
			{
				ManagementObjectSearcher managementObjectSearcher = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM  Win32_USBHub");
				foreach (ManagementObject managementObject in managementObjectSearcher.Get())
				{
					if (num == 1)
					{
						text = managementObject["Caption"].ToString();
					}
					else
					{
						text = text + "·" + managementObject["Caption"].ToString();
					}
					num++;
				}
				result = text.Split(new char[]
				{
					'·'
				});
			}
			catch
			{
				result = null;
			}

			return result;
		}
		
		/// <summary>
		/// One caption per printer; a null Caption makes the result null, as in DispositivosUSB.
		/// </summary>
		public static string[] Impresoras()
		{
			int num = 1;
			string text = "";
			string[] result;
			try
			{
				ManagementObjectSearcher managementObjectSearcher = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM  Win32_Printer");
								foreach (ManagementObject managementObject in managementObjectSearcher.Get())
				{
					if (num == 1)
					{
						text = managementObject["Caption"].ToString();
					}
					else
					{
						text = text + "·" + managementObject["Caption"].ToString();
					}
					num++;
				}
				result = text.Split(new char[]
				{
					'·'
				});
			}
			catch
			{
				result = null;
			}

			return result;
		}
		
		/// <summary>
		/// One Path per share. A null Path throws on ToString, and the catch turns that into a null
		/// result.
		/// </summary>
		public static string[] Compartidos()
		{
			int num = 1;
			string text = "";
			string[] result;
			try
			{
				ManagementObjectSearcher managementObjectSearcher = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM  Win32_Share");
				foreach (ManagementObject managementObject in managementObjectSearcher.Get())
				{
					if (num == 1)
					{
						text = managementObject["Path"].ToString();
					}
					else
					{
						text = text + "·" + managementObject["Path"].ToString();
					}
					num++;
				}
				result = text.Split(new char[]
				{
					'·'
				});
			}
			catch
			{
				result = null;
			}

			return result;
		}
		
		/// <summary>
		/// There is no catch here: a DNS failure, or an empty AddressList, throws to the caller.
		/// The first address is whatever the resolver lists first and may be IPv6 or IPv4.
		/// </summary>
		public static string IPLocal()
		{
			IPHostEntry iPHostEntry = Dns.GetHostEntry(Environment.MachineName);

			return iPHostEntry.AddressList[0].ToString();
		}
		
		public static string[] InstanciasInstaladasSQLServer()
		{
			string[] result;
			try
			{
				// Opens the key read-only under HKEY_LOCAL_MACHINE. A missing key or a missing
				// InstalledInstances value leads to an exception and a null result.
				Microsoft.Win32.RegistryKey registryKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Microsoft SQL Server", false);
				string[] array = (string[])registryKey.GetValue("InstalledInstances");
				for (int i = 0; i <= array.Length - 1; i++)
				{
					// The default instance becomes "(local)" and a named instance X becomes
					// "(local)\X", the server form used in connection strings.
					if (array[i] == "MSSQLSERVER")
					{
						array[i] = "(local)";
					}
						else
					{
						array[i] = "(local)\\" + array[i];
					}
				}
				result = array;
			}
			catch
			{
				result = null;
			}

			return result;
		}
		
		public static class ResolucionPantalla
		{
			
			/// <summary>
			/// Width in pixels of the primary screen's bounds; other monitors are not considered.
			/// </summary>
			public static int ResolucionPantallaX()
			{
				return Screen.PrimaryScreen.Bounds.Width;
			}
			
			public static int ResolucionPantallaY()
			{
				return Screen.PrimaryScreen.Bounds.Height;
			}
		}
	}
	
	public static class RegistroObjetos
    {
		
		/// <summary>
		/// /s suppresses regsvr32 dialogs, and the quotes keep paths with spaces intact. true means
		/// only that the process started and exited; its exit code is not read.
		/// </summary>
		public static bool RegistrarDLL(string RutaFichero)
		{
			bool result;
			try
			{
				Process process = new Process();
				process.StartInfo.FileName = "regsvr32.exe";
				process.StartInfo.Arguments = "/s \"" + RutaFichero + "\"";
				process.Start();
				process.WaitForExit();
				result = true;
			}
			catch
			{
				result = false;
			}

			return result;
		}
		
		/// <summary>
		/// Same as RegistrarDLL with /u added, so the DLL is unregistered rather than registered.
		/// </summary>
		public static bool DesregistrarDLL(string RutaFichero)
		{
			bool result;
			try
			{
				Process process = new Process();
				process.StartInfo.FileName = "regsvr32.exe";
				process.StartInfo.Arguments = "/s /u \"" + RutaFichero + "\"";
				process.Start();
				process.WaitForExit();
				result = true;
			}
			catch
			{
				result = false;
			}

			return result;
		}
		
		/// <summary>
		/// Runs three tools in sequence, waiting for each to exit: regasm with a type library,
		/// gacutil /u, then gacutil /i. num is bumped before each step, so the failure box shows 1,
		/// 2 or 3 for the step that threw. Message boxes show the path and the regasm command line
		/// before running. Exit codes are not checked, so true only means all three processes ran.
		/// </summary>
		public static bool RegistrarCOM(string RutaEnsamblado)
		{
			int num = 0;
			MessageBox.Show(RutaEnsamblado);
			bool result;
			try
			{
				num++;
				Process process = new Process();
                process.StartInfo.FileName = "C:\\Windows\\Microsoft.NET\\Framework\\v1.1.4322\\regasm.exe";
				// The type library path replaces the last three characters: "C:\lib\Comp.dll"
				// gives "C:\lib\Comp.tlb". A path shorter than three characters throws in
				// Substring and returns false.
				process.StartInfo.Arguments = "\"" + RutaEnsamblado + "\" /tlb:\"" + RutaEnsamblado.Substring(0, RutaEnsamblado.Length - 3) + "tlb\"";
				MessageBox.Show(process.StartInfo.FileName + "\r\n" + process.StartInfo.Arguments);
				process.Start();
				process.WaitForExit();
				num++;
				Process process2 = new Process();
                process2.StartInfo.FileName = "C:\\Windows\\Microsoft.NET\\Framework\\v1.1.4322\\gacutil.exe";
				// Drops the last four characters, ".dll" in the example, so gacutil /u receives
				// "C:\lib\Comp". This removes any entry of that name before the install step.
				process2.StartInfo.Arguments = "/u \"" + RutaEnsamblado.Substring(0, RutaEnsamblado.Length - 4) + "\"";
				process2.Start();
				process2.WaitForExit();
				num++;
				Process process3 = new Process();
                process3.StartInfo.FileName = "C:\\Windows\\Microsoft.NET\\Framework\\v1.1.4322\\gacutil.exe";
				process3.StartInfo.Arguments = "/i \"" + RutaEnsamblado + "\"";
				process3.Start();
				process3.WaitForExit();
				result = true;
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message + " " + num.ToString());
				result = false;
			}

			return result;
		}
		
		/// <summary>
		/// Runs only the gacutil /u step of RegistrarCOM, with the same four-character trim.
		/// Exceptions are shown in a message box and return false.
		/// </summary>
		public static bool DesregistrarCOM(string RutaEnsamblado)
		{
			bool result;
			try
			{
				Process process = new Process();
                process.StartInfo.FileName = "C:\\Windows\\Microsoft.NET\\Framework\\v1.1.4322\\gacutil.exe";
				process.StartInfo.Arguments = "/u \"" + RutaEnsamblado.Substring(0, RutaEnsamblado.Length - 4) + "\"";
				process.Start();
				process.WaitForExit();
				result = true;
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
				result = false;
			}

			return result;
		}
	}
	
	public static class Servicios
    {
		
		/// <summary>
		/// ServiceController.Stop sends the request and returns without waiting for the Stopped
		/// state. true means the request was accepted. An unknown service or a refused control
		/// throws, is shown in a message box and returns false.
		/// </summary>
		public static bool DetenerServicio(string NombreServicio)
		{
			bool result;
			try
			{
				ServiceController serviceController = new ServiceController(NombreServicio);
				serviceController.Stop();
				result = true;
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
				result = false;
			}

			return result;
		}
		
		/// <summary>
		/// Start, like the other controls here, does not wait for the Running state. Failures
		/// return false silently, with no message box.
		/// </summary>
		public static bool IniciarServicio(string NombreServicio)
		{
			bool result;
			try
			{
				ServiceController serviceController = new ServiceController(NombreServicio);
				serviceController.Start();
				result = true;
			}
			catch
			{
				result = false;
			}

			return result;
		}
		
		/// <summary>
		/// Pause throws, and returns false, if the service does not accept pause and continue.
		/// </summary>
		public static bool PausarServicio(string NombreServicio)
		{
			bool result;
			try
			{
				ServiceController serviceController = new ServiceController(NombreServicio);
				serviceController.Pause();
				result = true;
			}
			catch
			{
				result = false;
			}

			return result;
		}
		
		/// <summary>
		/// Continue resumes a paused service; the same rules as PausarServicio apply.
		/// </summary>
		public static bool ReaunudarServicio(string NombreServicio)
		{
			bool result;
			try
			{
				ServiceController serviceController = new ServiceController(NombreServicio);
				serviceController.Continue();
				result = true;
			}
			catch
			{
				result = false;
			}

			return result;
		}
	}
}
namespace Ficheros
{
	public static class Operaciones
    {
		
		/// <summary>
		/// Only files directly in the folder are deleted; subfolders and their contents stay.
		/// Deletion stops at the first file that fails, leaving earlier deletions done, and returns
		/// false. An empty path makes Substring(-1) throw, also giving false.
		/// </summary>
		public static bool BorrarArchivosDirectorio(string path)
		{
			bool result;
			try
			{
				if (path.Substring(path.Length - 1) != "\\")
				{
					path += "\\";
				}

				string[] files = Directory.GetFiles(path);
				for (int i = 0; i < files.GetLength(0); i++)
				{
					File.Delete(files[i]);
				}

				result = true;
			}
			catch
			{
				result = false;
			}

			return result;
		}
		
		/// <summary>
		/// Normalizes '/' to '\' and keeps the text after the last separator: "C:/dir/a.txt" gives
		/// "a.txt". A path ending in a separator gives "", and null gives "" through the catch.
		/// </summary>
		public static string ExtraerNombreArchivo(string RutaCompletaArchivo)
		{
			string result;

			try
			{
				RutaCompletaArchivo = RutaCompletaArchivo.Replace("/", "\\");
				string[] array = RutaCompletaArchivo.Split(new char[]
				{
					'\\'
				});
				result = array[array.Length - 1];
			}
			catch
			{
				result = "";
			}

			return result;
		}
		
		public static string ExtraerDirectorioArchivo(string RutaCompletaArchivo)
		{
			// String.Replace removes every occurrence of the name in the original text, not only
			// the last one. So "C:\dir\a.txt" gives "C:\dir\" only because "a.txt" appears once. A
			// path ending in a separator yields an empty name, and Replace with an empty search
			// string throws. There is no catch here.
			return RutaCompletaArchivo.Replace(Operaciones.ExtraerNombreArchivo(RutaCompletaArchivo), "");
		}

		public static bool ExisteFichero(string RutaFichero)
		{
			// File.Exists returns false rather than throwing for null, empty or invalid paths and
			// for denied access.
			if (File.Exists(RutaFichero))
			{
				return true;
			}
				else
			{
				return false;
			}
		}
		
		public static bool CrearFichero(string RutaFichero)
		{
			bool result;

			try
			{
				// File.Create truncates an existing file to zero bytes. The stream is closed at
				// once so the handle does not keep the file locked.
				FileStream fileStream = File.Create(RutaFichero);
				fileStream.Close();
				result = true;
			}
			catch
			{
				result = false;
			}

			return result;
		}
		
		public static bool EliminarFichero(string RutaFichero)
		{
			bool result;
			try
			{
				File.Delete(RutaFichero);
				result = true;
			}
			catch
			{
				result = false;
			}

			return result;
		}
		
		public static bool MoverFichero(string RutaFichero, string RutaFicheroNuevo)
		{
			bool result;
			try
			{
				// File.Move throws if the destination already exists, so this returns false in
				// that case.
				File.Move(RutaFichero, RutaFicheroNuevo);
				result = true;
			}
			catch
			{
				result = false;
			}

			return result;
		}
		
		public static bool CopiarFichero(string RutaFicheroOrigen, string RutaFicheroDestino)
		{
			bool result;
			try
			{
				// The two-argument Copy never overwrites; an existing destination throws and
				// returns false.
				File.Copy(RutaFicheroOrigen, RutaFicheroDestino);
				result = true;
			}
			catch
			{
				result = false;
			}

			return result;
		}
		
		public static string[] ObtenerDirectorio(string RutaDirectorio)
		{
			// No catch here: a missing folder throws to the caller. The result holds full paths of
			// files at the top level only.
			return Directory.GetFiles(RutaDirectorio);
		}
	}
	
	public static class Version
    {
		
		public static string ObtenerVersionFichero(string RutaFichero)
		{
			string text = "";
			string result;

			try
			{
				FileVersionInfo versionInfo = FileVersionInfo.GetVersionInfo(RutaFichero);
				text = string.Concat(new object[]
				{
					versionInfo.FileMajorPart,
					".",
					versionInfo.FileMinorPart,
					".",
					versionInfo.FileBuildPart,
					".",
					versionInfo.FilePrivatePart
				});
				result = text;
			}
			catch
			{
				result = "";
			}

			return result;
		}
		
		/// <summary>
		/// The result codes are strings: "-2" means either version could not be read, "-1" means
		/// the first is higher, "1" means the second is higher and "0" means equal. Parts are
		/// compared as numbers from left to right, and the first difference decides. Both strings
		/// come from ObtenerVersionFichero with four parts, so indexing by the first array stays in
		/// range.
		/// </summary>
		public static string CompararVersionesFicheros(string RutaFichero1, string RutaFichero2)
		{
			string text = "";
			string text2 = "";
			text = Version.ObtenerVersionFichero(RutaFichero1);
			text2 = Version.ObtenerVersionFichero(RutaFichero2);
			string result;
			if (text == "")
			{
				result = "-2";
			}
			else
			{
				if (text2 == "")
				{
					result = "-2";
				}
				else
				{
					string[] array = text.Split(new char[]
					{
						'.'
					});
					string[] array2 = text2.Split(new char[]
					{
						'.'
					});
					for (int i = 0; i <= array.Length - 1; i++)
					{
						if (array[i] == null || array[i] == "")
						{
							array[i] = "0";
						}
						if (array2[i] == null || array2[i] == "")
						{
							array2[i] = "0";
						}
						long num = Convert.ToInt64(array[i].ToString());
						long num2 = Convert.ToInt64(array2[i].ToString());
						if (num > num2)
						{
							result = "-1";
							return result;
						}
						if (num < num2)
						{
							result = "1";
							return result;
						}
					}
					result = "0";
				}
			}
			return result;
		}
		
		/// <summary>
		/// Uses the same result codes as CompararVersionesFicheros, but for caller-supplied strings
		/// of any length. A non-numeric part makes Convert.ToInt64 throw to the caller, and null
		/// input throws on Split.
		/// </summary>
		public static string CompararVersiones(string Version1, string Version2)
		{
			string text = "";
			string text2 = "";
			text = Version1;
			text2 = Version2;
			string result;
			if (text == "")
			{
				result = "-2";
			}
			else
			{
				if (text2 == "")
				{
					result = "-2";
				}
				else
				{
					string[] array = text.Split(new char[]
					{
						'.'
					});
					string[] array2 = text2.Split(new char[]
					{
						'.'
					});
					// Array.Resize pads the shorter array with nulls, which the loop treats as
					// "0". So "1.2" equals "1.2.0". For "2.0" against "10", the first parts give 2
					// < 10 and return "1".
					int longitud = Math.Max(array.Length, array2.Length);
					Array.Resize(ref array, longitud);
					Array.Resize(ref array2, longitud);
					for (int i = 0; i <= array.Length - 1; i++)
					{
						if (array[i] == null || array[i] == "")
						{
							array[i] = "0";
						}
						if (array2[i] == null || array2[i] == "")
						{
							array2[i] = "0";
						}
						long num = Convert.ToInt64(array[i].ToString());
						long num2 = Convert.ToInt64(array2[i].ToString());
						if (num > num2)
						{
							result = "-1";
							return result;
						}
						if (num < num2)
						{
							result = "1";
							return result;
						}
					}
					result = "0";
				}
			}
			return result;
		}
	}
	
	public static class INI
    {
		/// <summary>
		/// CharSet.Auto selects the Unicode entry points on NT-based Windows. The string buffer
		/// parameters are filled in place by the API, and the callers below read them back.
		/// </summary>
		[DllImport("Kernel32.dll", EntryPoint = "GetPrivateProfileSectionNames", CharSet = CharSet.Auto)]
		public static extern int GetPrivateProfileSectionNames(string lpszReturnBuffer, int nSize, string lpFileName);
		
		[DllImport("Kernel32.dll", EntryPoint = "GetPrivateProfileSection", CharSet = CharSet.Auto)]
		public static extern int GetPrivateProfileSection(string lpAppName, string lpReturnedString, int nSize, string lpFileName);
		
		[DllImport("Kernel32.dll", EntryPoint = "GetPrivateProfileString", CharSet = CharSet.Auto)]
		public static extern int GetPrivateProfileString(string lpAppName, string lpKeyName, string lpDefault, string lpReturnedString, int nSize, string lpFileName);
		
		/// <summary>
		/// The int overloads let callers pass 0 where the API accepts a null pointer. For
		/// WritePrivateProfileString, a null key deletes the whole section and a null value deletes
		/// the key.
		/// </summary>
		[DllImport("Kernel32.dll", EntryPoint = "GetPrivateProfileString", CharSet = CharSet.Auto)]
		public static extern int GetPrivateProfileString(string lpAppName, int lpKeyName, string lpDefault, string lpReturnedString, int nSize, string lpFileName);
		
		[DllImport("Kernel32.dll", EntryPoint = "WritePrivateProfileString", CharSet = CharSet.Auto)]
		public static extern int WritePrivateProfileString(string lpAppName, string lpKeyName, string lpString, string lpFileName);
		
		[DllImport("Kernel32.dll", EntryPoint = "WritePrivateProfileString", CharSet = CharSet.Auto)]
		public static extern int WritePrivateProfileString(string lpAppName, string lpKeyName, int lpString, string lpFileName);
		
		[DllImport("Kernel32.dll", EntryPoint = "WritePrivateProfileString", CharSet = CharSet.Auto)]
		public static extern int WritePrivateProfileString(string lpAppName, int lpKeyName, int lpString, string lpFileName);
		
		public static void CrearINI(string NombreFichero)
		{
			// A name ending in ".ini" in any case is used as is. Otherwise the last three
			// characters are dropped before "ini" is added. An existing file is emptied.
			if (NombreFichero.ToLower().EndsWith(".ini"))
			{
				Operaciones.CrearFichero(NombreFichero);
			}
			else
			{
				// For example, "notes.txt" becomes "notes.ini". A name shorter than three
				// characters throws, since nothing here catches.
				Operaciones.CrearFichero(NombreFichero.Substring(0, NombreFichero.Length - 3) + "ini");
			}
		}
		
		public static void IniBorrarClave(string sIniFile, string sSection, string sKey)
		{
			// An empty key name falls through to the section-wide delete, so it behaves like
			// IniBorrarSeccion.
			if (sKey == "")
			{
				INI.WritePrivateProfileString(sSection, 0, 0, sIniFile);
			}
			else
			{
				INI.WritePrivateProfileString(sSection, sKey, 0, sIniFile);
			}
		}
		
		public static void IniBorrarSeccion(string sIniFile, string sSection)
		{
			INI.WritePrivateProfileString(sSection, 0, 0, sIniFile);
		}
		
		public static string IniObtenerClave(string sFileName, string sSection, string sKeyName, string sDefault)
		{
			int num;
			// The buffer holds 255 characters, so the API truncates longer values to 254. num
			// counts the characters copied without the terminator. When num is 0, sDefault is
			// returned, which also happens for a key present with an empty value.
			string text = new string(' ', 255);
			num = INI.GetPrivateProfileString(sSection, sKeyName, sDefault, text, text.Length, sFileName);
			string result;
			if (num == 0)
			{
				result = sDefault;
			}
			else
			{
				result = text.Substring(0, num);
			}

			return result;
		}
		
		public static void IniEscribirClave(string sFileName, string sSection, string sKeyName, string sValue)
		{
			// The API creates the file, section and key as needed. Its return value is discarded,
			// so failures go unreported.
			INI.WritePrivateProfileString(sSection, sKeyName, sValue, sFileName);
		}
		
		public static string[] IniObtenerSeccion(string sFileName, string sSection)
		{
			string[] result = new string[0];
			int num;
			// The API fills the buffer with "key=value" entries, each ending in '\0', plus a final
			// '\0'. The returned count excludes the final terminator.
			string text = new string('\0', 32767);
			num = INI.GetPrivateProfileSection(sSection, text, text.Length, sFileName);
			if (num > 0)
			{
				// For "a=1\0b=2\0\0" the count is 8. Substring(0, 7) leaves "a=1\0b=2", so no
				// empty last element remains. TrimEnd with an empty array trims whitespace.
				text = text.Substring(0, num - 1).TrimEnd(new char[0]);
				// Splitting on both '\0' and '=' gives a flat list alternating key and value:
				// ["a","1","b","2"]. A value that itself contains '=' adds extra elements. A
				// missing or empty section keeps the empty array.
				result = text.Split(new char[]
				{
					'\0',
					'='
				});
			}

			return result;
		}
		
		public static string[] IniObtenerSecciones(string sFileName)
		{
			int num;
			string[] result = new string[0];
			string text = new string('\0', 32767);
			// The names come back as "S1\0S2\0\0" with count 6. Substring(0, 5) and the split give
			// ["S1","S2"]. A missing file or one with no sections leaves the empty array.
			num = INI.GetPrivateProfileSectionNames(text, text.Length, sFileName);
			if (num > 0)
			{
				text = text.Substring(0, num - 1).TrimEnd(new char[0]);
				result = text.Split(new char[]
				{
					'\0'
				});
			}

			return result;
		}
	}
}

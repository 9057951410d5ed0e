/*
 * Reads and writes the company-wide parameters and the download coordination fields stored in
 * CSI_Parametros_ADME. updateParametros writes the flags in two statements, obtenerParametros
 * reads them back with NULL flags shown as 0, and three further methods read or set who is
 * responsible for the download and whether a download is running. Every UPDATE here has no WHERE,
 * so it applies to all rows in the table. Errors are shown in a message box and are not rethrown.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Admin_pedidos.modelo
{
    class configuracionesModelo
    {
        string conexionString = "";
        string sql = "";
        Properties.configuracion json = new Properties.configuracion();
        public configuracionesModelo()
        {
            string servidor = json.servidor;
            string instancia = json.instancia;
            string bd = Properties.Settings.Default.empresaBd;
            string usuariosql = json.usuarioSql;
            string contrasenaSql = json.contrasenaSql;
            conexionString = "Server =" + servidor + "\\" + instancia + "; Initial Catalog=" + bd + "; " + "Uid=" + usuariosql + "; Pwd=" + contrasenaSql + "; Integrated Security=false";
        }
        /// <summary>
        /// Runs both UPDATE commands on one open connection and then copies the price margin flag
        /// into the configuracion object.
        /// </summary>
        public void updateParametros(object[] parametros)
        {
            SqlDataAdapter da = new SqlDataAdapter();
            SqlConnection cnn = new SqlConnection(this.conexionString);
            try
            {
                sql = @"IF EXISTS (SELECT * FROM CSI_Parametros_ADME)
                        BEGIN	
	                        UPDATE CSI_Parametros_ADME SET usaContacto = @p0, usaRegimenFiscal = @p1, usaRepresentante = @p2,
		                    usaRFC = @p3, usaPagare = @p4, ciudadPagare = @p5, interesPagare = @p6, diasPagare = @p7,
                            preciosPorVolumen = @p8, envioAutomatico = @p9, 
                            preciosMargen = @p10, soloExistencia = @p11, venderNoSaldoPendiente = @p12
                        END";
                cnn.Open();
                da.InsertCommand = new SqlCommand(sql, cnn);
                // parametros needs at least 14 entries, the first 13 in the column order of the UPDATE above.
                for (int i = 0; i < 13; i++)
                    da.InsertCommand.Parameters.AddWithValue("@p" + i, Convert.ToString(parametros[i]));
                da.InsertCommand.ExecuteNonQuery();
                // The automatic download flag (index 13) is stored on its own.
                da.InsertCommand = new SqlCommand("UPDATE CSI_Parametros_ADME SET descargaAutomatica = @descarga", cnn);
                da.InsertCommand.Parameters.AddWithValue("@descarga", Convert.ToString(parametros[13]));
                da.InsertCommand.ExecuteNonQuery();
                cnn.Close();

                // Runs only after both updates succeed; if either throws, the configuracion object
                // keeps its previous preciosMargen.
                this.json.preciosMargen = parametros[10].ToString();
            }
            catch (System.Exception ex)
            {
                cnn.Close();
                MessageBox.Show("Error: " + ex.Message, "Error updateFormato", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        public DataTable obtenerParametros()
        {
            DataTable parametros = new DataTable();
            try
            {
                // ISNULL makes never-set flags read as 0; responsableDeDescarga and ImagenLogo
                // have no default and can come back as DBNull.
                sql = "SELECT claveEmpresa, usaContacto,usaRegimenFiscal,usaRepresentante,usaRFC,usaPagare,ciudadPagare,interesPagare,diasPagare,preciosPorVolumen,ImagenLogo,isnull(envioAutomatico,0) envioAutomatico, isnull(descargaAutomatica,0) descargaAutomatica, isnull(preciosMargen,0) preciosMargen, isnull(soloExistencia,0) soloExistencia, responsableDeDescarga, isnull(venderNoSaldoPendiente,0) venderNoSaldoPendiente  FROM CSI_Parametros_ADME; ";

                SqlDataAdapter da = new SqlDataAdapter(this.sql, this.conexionString);
                da.Fill(parametros);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show("Error:" + ex.Message, "Error obtenerParametros", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            return parametros;
        }

        /// <summary>
        /// Reads only the first row and returns "" when there is no row, when the column is NULL,
        /// or after an error; the finally closes the connection on every path.
        /// </summary>
        public Task<string> ObtenerResponsableDescarga()
        {
            string responsableDescarga = string.Empty;
            SqlConnection cnn = new SqlConnection(conexionString);
            sql = "SELECT responsableDeDescarga FROM CSI_Parametros_ADME";

            try
            {
                SqlCommand command = new SqlCommand(this.sql, cnn);
                cnn.Open();
                SqlDataReader reader = command.ExecuteReader();

                if (reader.Read())
                {
                    responsableDescarga = Convert.ToString(reader["responsableDeDescarga"]);
                }
            }
            catch (System.Exception ex)
            {
                this.json.guardarError(sql);
                this.json.guardarError(ex.ToString());
                MessageBox.Show("Error:" + ex.Message, "Error ObtenerResponsableDescarga", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                cnn.Close();
            }

            return Task.FromResult(responsableDescarga);
        }
        /// <summary>
        /// Stores the current Windows user name as the download responsible on every row of the
        /// parameters table.
        /// </summary>
        internal void updateResponsableDescarga()
        {
            SqlDataAdapter da = new SqlDataAdapter();
            SqlConnection cnn = new SqlConnection(this.conexionString);
            try
            {
                sql = @"IF EXISTS (SELECT * FROM CSI_Parametros_ADME)
                        BEGIN	
	                        UPDATE CSI_Parametros_ADME SET responsableDeDescarga = @usuario
                        END";
                cnn.Open();
                da.InsertCommand = new SqlCommand(sql, cnn);
                da.InsertCommand.Parameters.AddWithValue("@usuario", Environment.UserName);
                da.InsertCommand.ExecuteNonQuery();
                cnn.Close();
            }
            catch (System.Exception ex)
            {
                cnn.Close();
                MessageBox.Show("Error: " + ex.Message, "Error updateResponsableDescarga", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        internal void estatusDescargando(bool descargando)
        {
            SqlDataAdapter da = new SqlDataAdapter();
            SqlConnection cnn = new SqlConnection(this.conexionString);
            try
            {
                // The bool is formatted into the statement as '1' or '0', so true produces SET
                // descargando = '1'; no other value can reach the text.
                sql = string.Format(@"IF EXISTS (SELECT * FROM CSI_Parametros_ADME)
                        BEGIN	
	                        UPDATE CSI_Parametros_ADME SET descargando = '{0}'
                        END",  descargando? 1: 0);
                cnn.Open();
                da.InsertCommand = new SqlCommand(sql, cnn);
                da.InsertCommand.ExecuteNonQuery();
                cnn.Close();
            }
            catch (System.Exception ex)
            {
                cnn.Close();
                MessageBox.Show("Error: " + ex.Message, "Error actualizarDescargando", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
    }
}

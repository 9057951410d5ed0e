/*
 * Runs as a Windows service that sends existences for every company the model returns, first about
 * ten seconds after starting and then one minute after each pass ends. OnStart creates the model
 * and the first run time. Schedule_Timer turns scheduledTime into a timer interval. timer_Elapsed
 * does the pass and calls Schedule_Timer again. Progress and errors go to the Application event
 * log under the RutaService source.
 */
using ServicioRuta_Pedidos.Util;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.ServiceProcess;
using System.Timers;

namespace ServicioRuta_Pedidos
{
    public class RutaService : ServiceBase
    {
        /// <summary>
        /// Next run time, which each caller sets before calling Schedule_Timer; Schedule_Timer may
        /// move it forward.
        /// </summary>
        DateTime scheduledTime;
        System.Timers.Timer timer;
        Model.ServiceModel model;
        int tickTime;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;
        private EventLog systemEvents;

        public RutaService()
        {
            InitializeComponent();

            systemEvents = new EventLog();
            // The source must be registered before WriteEntry can log under it.
            if (!EventLog.SourceExists("RutaService"))
            {
                EventLog.CreateEventSource("RutaService", "Application");
            }
            systemEvents.Source = "RutaService";
            systemEvents.Log = "Application";
        }

        protected override void OnStart(string[] args)
        {
            WriteLog("Se inició el servicio de Pedidos");
            model = new Model.ServiceModel();
            scheduledTime = DateTime.Now.AddMilliseconds(10000);
            Schedule_Timer();
        }

        void Schedule_Timer()
        {
            WriteLog(string.Format("Se ejecutará a la fecha y hora programada: {0}", scheduledTime));
            // Milliseconds until scheduledTime; from OnStart this is just under 10000, because
            // time spent logging is already gone.
            tickTime = (int)(scheduledTime - DateTime.Now).TotalMilliseconds;

            // A time already past would give a negative interval, which the timer rejects, so the
            // run moves one minute ahead.
            if (tickTime < 0)
            {
                scheduledTime = DateTime.Now.AddMinutes(1);
                tickTime = (int)(scheduledTime - DateTime.Now).TotalMilliseconds;
            }

            timer = new System.Timers.Timer(tickTime);
            timer.Elapsed += new ElapsedEventHandler(timer_Elapsed);
            timer.Start();
        }

        void timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Stopping first means each timer fires once, so a slow pass cannot overlap another
            // tick.
            timer.Stop();
            WriteLog("Enviando existencias...");
            try
            {
                List<Model.Entity.Company> companies = model.GetCompanies();
                if (companies.Count > 0)
                {
                    Existences ex = new Existences();
                    // An exception for one company ends the loop, and the remaining companies wait
                    // for the next pass.
                    foreach (var company in companies)
                    {
                        ex.SendExistences(company);
                    }
                }
                else
                {
                    WriteLog("No se encontró una base de datos en la cual buscar existencias.");
                }
            }
            catch (Exception exc)
            {
                WriteLog("Error al enviar existencias: " + exc.Message);
            }

            // This runs after the try, so the next pass starts one minute after this one ends,
            // failed or not.
            scheduledTime = DateTime.Now.AddMinutes(1d);
            Schedule_Timer();
        }

        protected override void OnStop()
        {
            WriteLog("Se detuvo el servicio de Pedidos");
        }

        public void WriteLog(string message)
        {
            systemEvents.WriteEntry(message);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.systemEvents = new EventLog();
            ((System.ComponentModel.ISupportInitialize)(this.systemEvents)).BeginInit();
            // 
            // systemEvents
            // 
            this.systemEvents.Log = "Application";
            // 
            // RutaService
            // 
            this.ServiceName = "RutaService";
            ((System.ComponentModel.ISupportInitialize)(this.systemEvents)).EndInit();

        }

        #endregion
    }
}

/*
 * Hosts the web service and makes every operation run on one WinForms message-loop thread. Main
 * installs the synchronization context, opens the host with UiThreadBehavior, prints the address
 * and runs a message loop without a form. The behavior wraps each operation's invoker in
 * UiThreadInvoker, which hands the call to that loop with Send and waits for it. Operations
 * therefore run one at a time, and an exception thrown by an operation is rethrown on the WCF
 * thread.
 */
using System;
using System.Collections.ObjectModel;
using System.Configuration;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.ServiceModel.Web;
using System.Threading;
using System.Windows.Forms;

namespace WcfServiceLibrary_AccessDB
{
    /// <summary>
    /// Start: hosts WcfService_AccessDB at the appSettings BaseAddress and runs its calls on the
    /// WinForms UI thread, where WcfService_AccessDB.Wait() gets its timer ticks.
    /// </summary>
    static class Program
    {
        #region Felddeklaration
        /// <summary>
        /// Set in Main before the host opens. Every UiThreadInvoker sends its call here, so it must
        /// exist before the first request arrives.
        /// </summary>
        static SynchronizationContext ui;
        #endregion

        [STAThread]
        static void Main()
        {
            ui = new WindowsFormsSynchronizationContext();
            // Installed on the thread that later runs Application.Run, which is the loop that
            // executes the Send callbacks.
            SynchronizationContext.SetSynchronizationContext(ui);

            Uri adresse = new Uri(ConfigurationManager.AppSettings["BaseAddress"]);
            WebServiceHost host = new WebServiceHost(typeof(WcfService_AccessDB), adresse);
            host.Description.Behaviors.Add(new UiThreadBehavior());
            host.Open();
            Console.WriteLine(adresse);

            // Runs the message loop without a form. The process stays up while the loop runs.
            Application.Run();
        }

        #region UI-Thread
        /// <summary>
        /// Mono's WCF ignores UseSynchronizationContext, so each operation gets an invoker that
        /// sends the call to the UI thread, as a WinForms host on .NET does by default.
        /// </summary>
        class UiThreadBehavior : IServiceBehavior
        {
            public void AddBindingParameters(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase,
                Collection<ServiceEndpoint> endpoints, BindingParameterCollection bindingParameters)
            {
            }

            public void ApplyDispatchBehavior(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
            {
                // Wraps the operations of every endpoint on every channel dispatcher, so none of
                // them bypasses the UI thread.
                foreach (ChannelDispatcher channelDispatcher in serviceHostBase.ChannelDispatchers)
                    foreach (EndpointDispatcher endpoint in channelDispatcher.Endpoints)
                        foreach (DispatchOperation operation in endpoint.DispatchRuntime.Operations)
                            operation.Invoker = new UiThreadInvoker(operation.Invoker);
            }

            public void Validate(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
            {
            }
        }

        class UiThreadInvoker : IOperationInvoker
        {
            readonly IOperationInvoker invoker;

            public UiThreadInvoker(IOperationInvoker invoker)
            {
                this.invoker = invoker;
            }

            public bool IsSynchronous
            {
                // Reported as synchronous, so WCF calls Invoke rather than the Begin/End pair
                // below.
                get { return true; }
            }

            public object[] AllocateInputs()
            {
                return invoker.AllocateInputs();
            }

            public object Invoke(object instance, object[] inputs, out object[] outputs)
            {
                object result = null;
                object[] outs = null;
                Exception fehler = null;
                // Send blocks until the delegate has run on the UI thread, so result and outs are
                // set when it returns. Exceptions are caught inside and rethrown afterwards, so
                // they reach WCF instead of the message loop.
                ui.Send(s =>
                {
                    try
                    {
                        result = invoker.Invoke(instance, inputs, out outs);
                    }
                    catch (Exception e)
                    {
                        fehler = e;
                    }
                }, null);
                if (fehler != null)
                    throw fehler;
                outputs = outs;
                return result;
            }

            public IAsyncResult InvokeBegin(object instance, object[] inputs, AsyncCallback callback, object state)
            {
                throw new NotSupportedException();
            }

            public object InvokeEnd(object instance, out object[] outputs, IAsyncResult result)
            {
                throw new NotSupportedException();
            }
        }
        #endregion
    }
}

/*
 * Shows a small tool window that reads the connected Sprite's firmware version and ESN and
 * displays them in one label. When the form is shown, a background thread opens the device link
 * for the configured platform. It waits in 10 ms polls for the raw connection and then the link
 * connection, and sends two requests in turn, matching each reply by transaction ID. Results, or a
 * CfgException message, are posted to the label via BeginInvoke. The form is the lock object: the
 * worker holds it for the whole exchange and closing takes it, so a close waits until the
 * connection has been stopped.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using Nordafen.SpriteLib.Protocol;
using Nordafen.SpriteLib.Transport;
using System.Threading;
using Nordafen.Common.Utility;

namespace SpriteConfigurator
{
    public partial class InfoDialog : Form
    {
        /// <summary>
        /// Timeouts in milliseconds: raw connection, link protocol, link protocol for the
        /// TaitMptAntenna platform, and each request/response exchange.
        /// </summary>
        private const int RAW_CONNECT_TIMEOUT = 1000;
        private const int LINK_CONNECT_TIMEOUT = 4000;
        private const int LINK_CONNECT_TIMEOUT_TW5301 = 15000;
        private const int RESPONSE_TIMEOUT = 2500;
        /// <summary>
        /// The ESN is ESN_LENGTH bytes starting at offset 28 of the InfoGet reply data, so the
        /// reply needs at least 38 bytes.
        /// </summary>
        private const int ESN_START_IX = 28;
        private const int ESN_LENGTH = 10;

        /// <summary>
        /// Number given to each new request, post-incremented so every request this dialog sends
        /// gets a distinct value.
        /// </summary>
        private uint _nextSpriteId = 1;

        private IContainer components;
        private Label _infoLabel;

        public InfoDialog()
        {
            InitializeComponent();
            FormClosing += OnClosing;
            Shown += OnShown;
        }

        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            this._infoLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // _infoLabel
            // 
            this._infoLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._infoLabel.Location = new System.Drawing.Point( 0, 0 );
            this._infoLabel.Name = "_infoLabel";
            this._infoLabel.Size = new System.Drawing.Size( 320, 76 );
            this._infoLabel.TabIndex = 0;
            this._infoLabel.Text = "Reading...";
            this._infoLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // InfoDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 7F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size( 320, 76 );
            this.Controls.Add( this._infoLabel );
            this.Font = new System.Drawing.Font( "Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ) );
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "InfoDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Device Information";
            this.ResumeLayout( false );
        }

        private void OnClosing( object sender, FormClosingEventArgs e )
        {
            // The empty body still acquires the lock, so closing the form blocks until
            // RetrieveInformation, which holds the lock for its whole run, has called comm.Stop
            // and returned.
            lock ( this )
            {
            }
        }

        private void OnShown( object sender, EventArgs e )
        {
            // Reading runs off the UI thread so the form stays responsive and shows "Reading..."
            // meanwhile; IsBackground keeps this thread from holding the process open.
            Thread t = new Thread( RetrieveInformation );
            t.IsBackground = true;
            t.Start();
        }

        private void RetrieveInformation()
        {
            lock ( this )
            {
                IDeviceComm comm = IOManager.GetDeviceComm( AppSettings.ReadPlatform );
                // Start is called before the try, so the Stop in the finally runs only once Start
                // has returned.
                comm.Start();
                try
                {
                    List<string> vals = new List<string>();

                    // Wait for the raw connection to be established.
                    DateTime stop = DateTime.Now.AddMilliseconds( RAW_CONNECT_TIMEOUT );
                    // Polls every 10 ms and leaves early once connected; the check after the loop
                    // separates success from timeout.
                    while ( DateTime.Now < stop && !comm.IsRawConnected )
                    {
                        Thread.Sleep( 10 );
                    }
                    if ( !comm.IsRawConnected )
                    {
                        // The message names the COM port or the IP address, depending on which
                        // transport the platform uses.
                        throw new CfgException( IOManager.UsesComPort( AppSettings.ReadPlatform )
                            ? string.Format( "Could not connect to COM{0}", AppSettings.ComPort )
                            : string.Format( "IP address {0} is not available", AppSettings.RadioIpAddress ) );
                    }

                    // Wait for the Sprite link protocol to be established.
                    stop = DateTime.Now.AddMilliseconds( AppSettings.ReadPlatform == SpritePlatform.TaitMptAntenna
                        ? LINK_CONNECT_TIMEOUT_TW5301
                        : LINK_CONNECT_TIMEOUT );
                    // The TaitMptAntenna platform gets 15 s instead of 4 s to bring the link up.
                    while ( DateTime.Now < stop && !comm.IsLinkConnected )
                    {
                        Thread.Sleep( 10 );
                    }
                    if ( !comm.IsLinkConnected )
                    {
                        throw new CfgException( "Could not communicate with Sprite" );
                    }

                    // Get version.
                    uint config = 0x10000;
                    ImmediateRequest ir = new ImmediateRequest( config, _nextSpriteId++, false, false );
                    ImmediateResponse resp = GetResponse<ImmediateResponse>( comm, ir );
                    // The reply must carry a firmware version that SpriteVersion.Parse accepts;
                    // either failure aborts the read with the same message.
                    if ( !resp.LocationReport.Has( ReportField.FirmwareVersion ) )
                    {
                        throw new CfgException( "Could not read version from Sprite" );
                    }
                    SpriteVersion fw = SpriteVersion.Parse( resp.LocationReport.FirmwareVersion );
                    if ( fw == null )
                    {
                        throw new CfgException( "Could not read version from Sprite" );
                    }
                    vals.Add( string.Format( "Sprite Version: {0}", fw ) );

                    // Get ESN.
                    InfoGet iget = new InfoGet( _nextSpriteId++, SprInfoType.ESN );
                    InfoGetResponse iresp = GetResponse<InfoGetResponse>( comm, iget );
                    // A failed or short ESN reply is not an error: the ESN line is left out and
                    // only the version is shown.
                    if ( iresp.Result == SprInfoResult.SUCCESS && iresp.Data.Length >= ESN_START_IX + 10 )
                    {
                        string esn = Conversions.ToString( iresp.Data, ESN_START_IX, ESN_LENGTH );
                        vals.Add( string.Format( "ESN: {0}", esn ) );
                    }

                    // Joined with newlines, giving two lines on success: the version, then the ESN
                    // when it was read.
                    SetInfoLabel( string.Join( "\n", vals.ToArray() ) );
                }
                catch ( CfgException ex )
                {
                    // Only CfgException becomes a label message; the timeouts and checks above all
                    // throw that type.
                    SetInfoLabel( string.Format( "Info could not be read\n{0}", ex.Message ) );
                }
                finally
                {
                    // Runs on success and failure alike, before the lock is released.
                    comm.Stop();
                }
            }
        }

        /// <summary>
        /// Sends the request and waits for the reply of type T with the same transaction ID.
        /// Throws CfgException when none arrives within RESPONSE_TIMEOUT.
        /// </summary>
        private T GetResponse<T>( IDeviceComm comm, SpriteMessage request ) where T : SpriteMessage
        {
            comm.SendSpriteMessage( request );
            DateTime stop = DateTime.Now.AddMilliseconds( RESPONSE_TIMEOUT );
            while ( DateTime.Now < stop )
            {
                // Every message received that is not a T or carries another transaction ID is read
                // and dropped; the 10 ms sleep happens only when no match was found.
                T response = comm.ReceiveSpriteMessage() as T;
                if ( response != null && response.TransId == request.TransId )
                {
                    return response;
                }
                Thread.Sleep( 10 );
            }
            throw new CfgException( string.Format( "No response from Sprite to {0}", request.MsgType ) );
        }

        // Thread-safe wrapper to update the info label control.
        private void SetInfoLabel( string message )
        {
            // BeginInvoke queues the update on the UI thread without waiting, so the worker does
            // not stall on a UI thread blocked in OnClosing; the IsDisposed check skips updates
            // that run after the form was disposed.
            BeginInvoke( new Action( () => { if ( !IsDisposed ) { _infoLabel.Text = message; } } ) );
        }
    }
}

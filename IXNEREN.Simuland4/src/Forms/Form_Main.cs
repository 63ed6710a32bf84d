/*
 * Handles the topology commands of the main ribbon window. Loading a topology either rebuilds the
 * shared `TopologyGraphic.Global.Model.Instance` by detection or opens an existing one, and it
 * wires double-clicks on blocks to open that block's topology. The drawing buttons toggle a Ring
 * or Wire tool on whichever `GraphicControl` is active, and the control's `DisablingDrawingTool`
 * event clears the buttons again. The info-mode items set the mode on the active `GraphicControl`.
 * Every mode except Ports also starts a `TopologyOnline` poller kept on the view model, while
 * Ports stops it and drops it.
 */
using System;
using System.Windows;

using IXNEREN.Simuland4.Topology;

using TopologyGraphic.Enums;

using IXNEREN.Controls.Controls;
using Syncfusion.Windows.Tools.Controls;
using IXNEREN.Share.MessageBox;
using IXNEREN.Translates;

using MessageBoxButton = IXNEREN.Share.MessageBox.MessageBoxButton;
using MessageBoxResult = IXNEREN.Share.MessageBox.MessageBoxResult;

namespace IXNEREN.Simuland4.Forms
{
	public partial class Form_Main : RibbonWindow
	{
		private void Topology_Click(object sender, RoutedEventArgs e)
		{
			// Yes is the default button. Yes rebuilds the topology by detection, No opens an
			// existing one, and any other result returns before the event wiring below.
			MessageBoxResult loadMessage = WPFMessageBox.Show(this, $"{TM_Text.LoadTopologyAsk}\r\n{TM_Text.LoadTopologyWarning}", TM_Text.AutomaticTopology, MessageBoxButton.YesNoCancel, MessageBoxImage.Question, MessageBoxResult.Yes);
			if (loadMessage == MessageBoxResult.Yes)
			{
				// Every topology tab is closed and the shared model is cleared before
				// `DetermineTopology` fills that same instance again.
				TabControlManager.CloseAllControls(TabControls.TopologyTab);
				TopologyGraphic.Global.Model.Instance.Clear();
				this._topologyCore.DetermineTopology(TopologyGraphic.Global.Model.Instance);
			}
			else if (loadMessage == MessageBoxResult.No)
			{
				_topologyCore.OpenTopology(TopologyGraphic.Global.Model.Instance);
			}
			else
			{
				return;
			}
			// This runs on every Yes or No; removing before adding keeps exactly one
			// Model_BlockDoubleClick subscription on the model, however often it is loaded.
			TopologyGraphic.Global.Model.Instance.BlockDoubleClick -= Model_BlockDoubleClick;
			TopologyGraphic.Global.Model.Instance.BlockDoubleClick += Model_BlockDoubleClick;
		}

		void Model_BlockDoubleClick(object sender, TopologyGraphic.Global.BlockClickEventArgs e)
		{
			// Opens the topology carried by the clicked block through `TopologyCore`, not the
			// `_topologyCore` instance used by `Topology_Click`.
			TopologyCore.OpenTopology(e.Topology);
		}

		private void DrawRing_Click(object sender, RoutedEventArgs e)
		{
			// The Ring button selects `DrawingParts.Ring`, and the Line button selects
			// `DrawingParts.Wire`.
			this.SelectDrawingButton((RibbonButton)sender, DrawingParts.Ring);
		}

		private void DrawLine_Click(object sender, RoutedEventArgs e)
		{
			this.SelectDrawingButton((RibbonButton)sender, DrawingParts.Wire);
		}


		/// <summary>
		/// The control comes from the shared model, so it is the same instance on each call.
		/// Removing the handler before adding it keeps exactly one `OpenDeviceProperties`
		/// subscription. The control opens without focus, docked on the left at width 300, and
		/// cannot be closed by the user.
		/// </summary>
		private FrameworkElement OpenOtherTabControl()
		{
			Con_TopologyOtherTabControl control = TopologyGraphic.Global.Model.Instance.OtherTabControl;
			control.OpenDeviceProperties -= OpenDeviceProperties;
			control.OpenDeviceProperties += OpenDeviceProperties;
			TabControlManager.OpenControlNoFocus(control, null, TabControls.TopologyOtherTab, Translates.TM_Text.Manager, DockState.Dock);

			DockingManager.SetDesiredWidthInDockedMode(control, 300);
			DockingManager.SetCanClose(control, false);
			DockingManager.SetSideInDockedMode(control, DockSide.Left);
			return control;
		}

		private void CloseOtherTabControl()
		{
			// The control is hidden rather than closed, so the shared instance from the model can
			// be shown again by `OpenOtherTabControl`.
			TabControlManager.HideControl(null, TabControls.TopologyOtherTab);

		}

		/// <summary>
		/// The poller lives on the view model `x_VM`, so setting it to null is how the other
		/// methods drop it.
		/// </summary>
		public TopologyOnline Online
		{
			get
			{
				return this.x_VM.Online;
			}
			set
			{
				this.x_VM.Online = value;
			}
		}

		/// <summary>
		/// Switching the info mode to Ports also stops live polling and drops the Online instance;
		/// the mode is set only when the active control is a GraphicControl.
		/// </summary>
		private void RibbonMenuItem_InfoModePorts_Click(object sender, RoutedEventArgs e)
		{
			if (this.GetActiveControl() is TopologyGraphic.Controls.GraphicControl graphicControl)
			{
				graphicControl.InfoMode = TopologyGraphic.Core.Topology.InfoMode.Ports;
			}
			if (this.Online != null)
			{
				this.Online.Stop();
			}
			this.Online = null;
		}

		/// <summary>
		/// Does nothing when the active control is not a `GraphicControl`; in that case any running
		/// poller is left as it is.
		/// </summary>
		private void SetInfoMode(TopologyGraphic.Core.Topology.InfoMode mode)
		{
			try
			{
				UIElement activeControl = this.GetActiveControl();
				if (activeControl is TopologyGraphic.Controls.GraphicControl)
				{
					(activeControl as TopologyGraphic.Controls.GraphicControl).InfoMode = mode;
					// A poller bound to another control is stopped and replaced. For example,
					// Traffic on tab A and then Link on tab B stops A's poller and creates one for
					// B.
					if (Online != null && !Online.Control.Equals(activeControl))
					{
						this.Online.Stop();
						Online = null;
					}
					if (Online == null)
					{
						Online = new TopologyOnline(activeControl as TopologyGraphic.Controls.GraphicControl);
					}
					// `Start(2000)` runs on every call, including when the existing poller is
					// reused for the same control.
					Online.Start(2000);
				}
			}
			catch (Exception ex)
			{
				//Log
				try
				{
					// `Logger` may be null, hence `?.`. Each failure while logging or showing
					// feedback is swallowed, so the error path itself cannot throw out of the
					// click handler.
					Serilog.Log.Logger?.Error(ex, "Topology - exception recovered from | In SetInfoMode");
				}
				catch { }

				//Message
				WPFMessageBox.Show(this, TM_Text.UnexpectedError, TM_Text.Simuland, MessageBoxButton.OK, MessageBoxImage.Error);

				//Send Feedback
				try
				{
					Window fdbk = new Form_Feedback(ex, "Topology.SetInfoMode");
					fdbk.Owner = Application.Current.MainWindow;
					fdbk.ShowDialog();
				}
				catch (Exception)
				{ }
			}
		}

		private void RibbonMenuItem_InfoModeTraffic_Click(object sender, RoutedEventArgs e)
		{
			this.SetInfoMode(TopologyGraphic.Core.Topology.InfoMode.Traffic);
		}

		private void RibbonMenuItem_InfoModeLink_Click(object sender, RoutedEventArgs e)
		{
			this.SetInfoMode(TopologyGraphic.Core.Topology.InfoMode.Link);
		}

		private void RibbonMenuItem_InfoModeRing_Click(object sender, RoutedEventArgs e)
		{
			this.SetInfoMode(TopologyGraphic.Core.Topology.InfoMode.Ring);
		}

		private void RibbonMenuItem_InfoModeRstp_Click(object sender, RoutedEventArgs e)
		{
			this.SetInfoMode(TopologyGraphic.Core.Topology.InfoMode.Rstp);
		}
		/// <summary>
		/// Disable Drawing
		/// </summary>
		private void DisablingDrawingTool(object sender, EventArgs e)
		{
			(sender as TopologyGraphic.Controls.GraphicControl).DisablingDrawingTool -= DisablingDrawingTool;
			// The handler detaches itself before clearing the buttons, so it runs at most once for
			// each subscription made in `SelectDrawingButton`.
			this.UnselectDrawingButtons();
		}

		/// <summary>
		/// Unselect Drawing Tools
		/// </summary>
		private void UnselectDrawingButtons()
		{
			DrawRingButton.IsSelected = false;
			DrawLineButton.IsSelected = false;
		}

		/// <summary>
		/// SelectDrawing Parts
		/// </summary>
		private void SelectDrawingButton(RibbonButton button, DrawingParts part)
		{
			// Clicking a selected button switches the tool off. Clicking an unselected button
			// first clears both buttons, so at most one drawing button stays selected, then
			// enables the tool with the chosen part.
			UIElement activeControl = this.GetActiveControl();
			if (activeControl != null && activeControl is TopologyGraphic.Controls.GraphicControl)
			{
				if (button.IsSelected)
				{
					(activeControl as TopologyGraphic.Controls.GraphicControl).EnableDrawingTool = false;
					button.IsSelected = false;
				}
				else
				{
					UnselectDrawingButtons();
					(activeControl as TopologyGraphic.Controls.GraphicControl).EnableDrawingTool = true;
					(activeControl as TopologyGraphic.Controls.GraphicControl).SelectDrawingTool = part;
					button.IsSelected = true;
					(activeControl as TopologyGraphic.Controls.GraphicControl).DisablingDrawingTool += new EventHandler(this.DisablingDrawingTool);
				}
			}
			else
			{
				// With no active `GraphicControl`, the clicked button is kept unselected.
				button.IsSelected = false;
			}
		}
	}
}

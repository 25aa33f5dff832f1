/*
 * A Windows Forms control that splits a set of filters into an active list, shown left in
 * user-chosen order, and a passive list, shown right and kept sorted. Deploy keeps the full filter
 * sequence and fills the passive list. The Guid-based methods search that kept sequence, so they
 * need Deploy to have run first. Buttons and double-clicks move filters between the lists, reorder
 * the active list or open a filter's settings. ActiveFilters and GetFilterProject read the active
 * list in its displayed order, and SetFilterProject replaces that list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using RalveLor.Kelp.Interface;


namespace RalveLor.Controls
{
	/// <summary>
	/// フィルタを管理するコントロールです。
	/// </summary>
	public class FilterSelector : UserControl
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ListBox lstActiveFilters;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button btnToActive;
		private System.Windows.Forms.Button btnToDown;
		private System.Windows.Forms.Button btnToUp;
		private System.Windows.Forms.Button btnToPassive;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.ListBox lstPassiveFilters;
		private System.Windows.Forms.Label label1;

		// 展開されたフィルタ一覧
		private IEnumerable<IKelpFilter> filters;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The table holds three columns: the active list, a fixed 32-pixel button column and the
		/// passive list, with the two lists splitting the remaining width.
		/// </summary>
		private void InitializeComponent()
		{
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.panel3 = new System.Windows.Forms.Panel();
			this.lstActiveFilters = new System.Windows.Forms.ListBox();
			this.label2 = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnToActive = new System.Windows.Forms.Button();
			this.btnToDown = new System.Windows.Forms.Button();
			this.btnToUp = new System.Windows.Forms.Button();
			this.btnToPassive = new System.Windows.Forms.Button();
			this.panel2 = new System.Windows.Forms.Panel();
			this.lstPassiveFilters = new System.Windows.Forms.ListBox();
			this.label1 = new System.Windows.Forms.Label();
			this.tableLayoutPanel1.SuspendLayout();
			this.panel3.SuspendLayout();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 3;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 32F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel1.Controls.Add(this.panel3, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.panel1, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.panel2, 2, 0);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 1;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(385, 150);
			this.tableLayoutPanel1.TabIndex = 0;
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.lstActiveFilters);
			this.panel3.Controls.Add(this.label2);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel3.Location = new System.Drawing.Point(3, 3);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(170, 144);
			this.panel3.TabIndex = 2;
			// 
			// lstActiveFilters
			// 
			this.lstActiveFilters.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.lstActiveFilters.FormattingEnabled = true;
			this.lstActiveFilters.ItemHeight = 12;
			this.lstActiveFilters.Location = new System.Drawing.Point(0, 20);
			this.lstActiveFilters.Name = "lstActiveFilters";
			this.lstActiveFilters.Size = new System.Drawing.Size(170, 124);
			this.lstActiveFilters.TabIndex = 2;
			this.lstActiveFilters.DoubleClick += new System.EventHandler(this.lstActiveFilters_DoubleClick);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(3, 5);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(72, 12);
			this.label2.TabIndex = 1;
			this.label2.Text = "有効なフィルタ";
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.btnToActive);
			this.panel1.Controls.Add(this.btnToDown);
			this.panel1.Controls.Add(this.btnToUp);
			this.panel1.Controls.Add(this.btnToPassive);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(179, 23);
			this.panel1.Margin = new System.Windows.Forms.Padding(3, 23, 3, 3);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(26, 124);
			this.panel1.TabIndex = 0;
			// 
			// btnToActive
			// 
			this.btnToActive.Dock = System.Windows.Forms.DockStyle.Top;
			this.btnToActive.Location = new System.Drawing.Point(0, 69);
			this.btnToActive.Name = "btnToActive";
			this.btnToActive.Size = new System.Drawing.Size(26, 23);
			this.btnToActive.TabIndex = 4;
			this.btnToActive.Text = "←";
			this.btnToActive.UseVisualStyleBackColor = true;
			this.btnToActive.Click += new System.EventHandler(this.btnToActive_Click);
			// 
			// btnToDown
			// 
			this.btnToDown.Dock = System.Windows.Forms.DockStyle.Top;
			this.btnToDown.Location = new System.Drawing.Point(0, 46);
			this.btnToDown.Name = "btnToDown";
			this.btnToDown.Size = new System.Drawing.Size(26, 23);
			this.btnToDown.TabIndex = 3;
			this.btnToDown.Text = "↓";
			this.btnToDown.UseVisualStyleBackColor = true;
			this.btnToDown.Click += new System.EventHandler(this.btnToDown_Click);
			// 
			// btnToUp
			// 
			this.btnToUp.Dock = System.Windows.Forms.DockStyle.Top;
			this.btnToUp.Location = new System.Drawing.Point(0, 23);
			this.btnToUp.Name = "btnToUp";
			this.btnToUp.Size = new System.Drawing.Size(26, 23);
			this.btnToUp.TabIndex = 2;
			this.btnToUp.Text = "↑";
			this.btnToUp.UseVisualStyleBackColor = true;
			this.btnToUp.Click += new System.EventHandler(this.btnToUp_Click);
			// 
			// btnToPassive
			// 
			this.btnToPassive.Dock = System.Windows.Forms.DockStyle.Top;
			this.btnToPassive.Location = new System.Drawing.Point(0, 0);
			this.btnToPassive.Name = "btnToPassive";
			this.btnToPassive.Size = new System.Drawing.Size(26, 23);
			this.btnToPassive.TabIndex = 1;
			this.btnToPassive.Text = "→";
			this.btnToPassive.UseVisualStyleBackColor = true;
			this.btnToPassive.Click += new System.EventHandler(this.btnToPassive_Click);
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.lstPassiveFilters);
			this.panel2.Controls.Add(this.label1);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(211, 3);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(171, 144);
			this.panel2.TabIndex = 1;
			// 
			// lstPassiveFilters
			// 
			this.lstPassiveFilters.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.lstPassiveFilters.DisplayMember = "Name";
			this.lstPassiveFilters.FormattingEnabled = true;
			this.lstPassiveFilters.ItemHeight = 12;
			this.lstPassiveFilters.Location = new System.Drawing.Point(0, 20);
			this.lstPassiveFilters.Name = "lstPassiveFilters";
			this.lstPassiveFilters.Size = new System.Drawing.Size(171, 124);
			this.lstPassiveFilters.TabIndex = 1;
			this.lstPassiveFilters.DoubleClick += new System.EventHandler(this.lstPassiveFilters_DoubleClick);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(3, 5);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(72, 12);
			this.label1.TabIndex = 0;
			this.label1.Text = "無効なフィルタ";
			// 
			// FilterSelector
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tableLayoutPanel1);
			this.Name = "FilterSelector";
			this.Size = new System.Drawing.Size(385, 150);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.panel3.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			this.ResumeLayout(false);

		}


		public FilterSelector()
		{
			InitializeComponent();
		}


		public void Deploy(IEnumerable<IKelpFilter> filters)
		{
			// IEnumeratorを保持しておく。
			this.filters = filters;

			lstPassiveFilters.ValueMember = "Name";
			lstActiveFilters.ValueMember = "Name";
			// Only the passive list is sorted, so the active list's order is the one the user sets
			// with the arrow buttons.
			lstPassiveFilters.Sorted = true;

			foreach (IKelpFilter filter in filters) {
				lstPassiveFilters.Items.Add(filter);
			}
		}


		public void ActivateAll()
		{
			// Passive items are appended after any active ones in the passive list's sorted order.
			lstActiveFilters.Items.AddRange(lstPassiveFilters.Items);
			lstPassiveFilters.Items.Clear();
		}
		public void DeactivateAll()
		{
			// The passive list is sorted, so returned filters are re-sorted among the passive
			// ones.
			lstPassiveFilters.Items.AddRange(lstActiveFilters.Items);
			lstActiveFilters.Items.Clear();
		}

		public void Activate(IEnumerable<IKelpFilter> filters)
		{
			// Clearing first makes the active list contain exactly the given filters, in the
			// sequence's order. A filter absent from both lists is still added to the active list.
			DeactivateAll();
			foreach (IKelpFilter filter in filters) {
				Activate(filter);
			}
		}

		/// <summary>
		/// フィルタを有効にする。
		/// </summary>
		/// <param name="filter">有効にするフィルタ</param>
		public void Activate(IKelpFilter filter)
		{
			// A null filter is ignored. The contains checks keep a filter out of the passive list
			// and add it to the active list at most once.
			if (filter != null) {
				if (lstPassiveFilters.Items.Contains(filter)) {
					lstPassiveFilters.Items.Remove(filter);
				}
				if (!lstActiveFilters.Items.Contains(filter)) {
					lstActiveFilters.Items.Add(filter);
				}
			}
		}

		public void Activate(Guid filterID)
		{
			// Only the first filter with a matching ID is used; an unknown ID changes nothing.
			foreach (IKelpFilter filter in filters) {
				if (filter.ID != filterID) continue;
				Activate(filter);
				break;
			}
		}

		/// <summary>
		/// フィルタを無効にする
		/// </summary>
		/// <param name="filter">無効にするフィルタ</param>
		public void Deactivate(IKelpFilter filter)
		{
			if (filter != null) {
				if (!lstPassiveFilters.Items.Contains(filter)) {
					lstPassiveFilters.Items.Add(filter);
				}
				if (lstActiveFilters.Items.Contains(filter)) {
					lstActiveFilters.Items.Remove(filter);
				}
			}
		}

		public void Deactivate(Guid filterID)
		{
			foreach (IKelpFilter filter in filters) {
				if (filter.ID != filterID) continue;
				Deactivate(filter);
				break;
			}
		}

		private void ShowSetting(IKelpFilter filter)
		{
			// The settings dialog opens modally, and only for filters that expose a converter
			// setting.
			if (filter != null && filter.GetConverterSetting() != null) {
				Form setting = new FilterSetting(filter);
				setting.ShowDialog();
			}
		}

		public void ShowSetting(Guid filterID)
		{
			foreach (IKelpFilter filter in filters) {
				if (filter.ID != filterID) continue;
				ShowSetting(filter);
				break;
			}
		}


		#region ボタンイベント
		private void lstPassiveFilters_DoubleClick(object sender, EventArgs e)
		{
			object selected = lstPassiveFilters.SelectedItem;
			if (selected != null) {
				Activate(selected as IKelpFilter);
			}
		}

		private void btnToPassive_Click(object sender, EventArgs e)
		{
			object selected = lstActiveFilters.SelectedItem;
			if (selected != null) {
				Deactivate(selected as IKelpFilter);
			}
		}

		private void btnToActive_Click(object sender, EventArgs e)
		{
			object selected = lstPassiveFilters.SelectedItem;
			if (selected != null) {
				Activate(selected as IKelpFilter);
			}
		}

		private void btnToUp_Click(object sender, EventArgs e)
		{
			// Moving up removes the item and reinserts it one slot earlier, then reselects it.
			// Index 2 of 3 becomes index 1; index 0 stays put.
			if (lstActiveFilters.Items.Count > 1) {
				object selected = lstActiveFilters.SelectedItem;
				if (selected != null) {
					int index = lstActiveFilters.SelectedIndex;
					if (index > 0) {
						lstActiveFilters.Items.Remove(selected);
						lstActiveFilters.Items.Insert(index - 1, selected);
						lstActiveFilters.SelectedItem = selected;
					}
				}
			}
		}

		private void btnToDown_Click(object sender, EventArgs e)
		{
			if (lstActiveFilters.Items.Count > 1) {
				object selected = lstActiveFilters.SelectedItem;
				if (selected != null) {
					int index = lstActiveFilters.SelectedIndex;
					// The last item cannot move down; otherwise it is reinserted at index + 1.
					if (index < lstActiveFilters.Items.Count - 1) {
						lstActiveFilters.Items.Remove(selected);
						lstActiveFilters.Items.Insert(index + 1, selected);
						lstActiveFilters.SelectedItem = selected;
					}
				}
			}			
		}

		/// <summary>
		/// Double-clicking an active filter opens its settings, while double-clicking a passive one
		/// activates it.
		/// </summary>
		private void lstActiveFilters_DoubleClick(object sender, EventArgs e)
		{
			object selected = lstActiveFilters.SelectedItem;
			if (selected != null) {
				ShowSetting(selected as IKelpFilter);
			}
		}
		#endregion

		/// <summary>
		/// 現在有効なフィルタのリストを取得する。
		/// </summary>
		public IEnumerable<IKelpFilter> ActiveFilters()
		{
			// A new list is returned, so later changes in the control do not alter it.
			List<IKelpFilter> res = new List<IKelpFilter>();
			foreach (object obj in lstActiveFilters.Items) {
				res.Add(obj as IKelpFilter);
			}
			return res;
		}


		public RalveLorFilterProject GetFilterProject()
		{
			RalveLorFilterProject project = new RalveLorFilterProject();
			project.SetActiveFilters(ActiveFilters());
			return project;
		}

		public void SetFilterProject(RalveLorFilterProject project)
		{
			// Parameters are updated before activation, and Activate then replaces the whole
			// active set with the project's filters.
			project.UpdateAllParameter();
			Activate(project.ActiveFilters);
		}
	}
}

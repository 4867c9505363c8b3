namespace LegislatorWord.MeltazaIntegration.Controls
{
    partial class MeltazaProductListPane
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.treeView = new System.Windows.Forms.TreeView();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnRecognizeLegalBasis = new System.Windows.Forms.Button();
            this.btnRebuildLegalBasis = new System.Windows.Forms.Button();
            this.btnAddLegalBasis = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtSearch = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnRunBeltetoMeltaza = new System.Windows.Forms.Button();
            this.pnlAll = new System.Windows.Forms.Panel();
            this.gbAll = new System.Windows.Forms.GroupBox();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.pnlTop.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.pnlAll.SuspendLayout();
            this.gbAll.SuspendLayout();
            this.SuspendLayout();
            // 
            // treeView
            // 
            this.treeView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.treeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView.Location = new System.Drawing.Point(5, 18);
            this.treeView.Name = "treeView";
            this.treeView.Size = new System.Drawing.Size(284, 428);
            this.treeView.TabIndex = 0;
            this.treeView.BeforeCollapse += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView_BeforeCollapse);
            this.treeView.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeView_NodeMouseDoubleClick);
            // 
            // pnlTop
            // 
            this.pnlTop.AutoSize = true;
            this.pnlTop.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlTop.Controls.Add(this.groupBox2);
            this.pnlTop.Controls.Add(this.groupBox1);
            this.pnlTop.Controls.Add(this.panel1);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(294, 131);
            this.pnlTop.TabIndex = 1;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btnRecognizeLegalBasis);
            this.groupBox2.Controls.Add(this.btnRebuildLegalBasis);
            this.groupBox2.Controls.Add(this.btnAddLegalBasis);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox2.Location = new System.Drawing.Point(0, 85);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(3, 10, 3, 3);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(294, 46);
            this.groupBox2.TabIndex = 6;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Operacje";
            // 
            // btnRecognizeLegalBasis
            // 
            this.btnRecognizeLegalBasis.Image = global::LegislatorWord.MeltazaIntegration.Properties.Resources.refresh;
            this.btnRecognizeLegalBasis.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRecognizeLegalBasis.Location = new System.Drawing.Point(6, 15);
            this.btnRecognizeLegalBasis.Name = "btnRecognizeLegalBasis";
            this.btnRecognizeLegalBasis.Size = new System.Drawing.Size(83, 23);
            this.btnRecognizeLegalBasis.TabIndex = 2;
            this.btnRecognizeLegalBasis.Text = "Rozpoznaj";
            this.btnRecognizeLegalBasis.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip.SetToolTip(this.btnRecognizeLegalBasis, "Wyszukuje w treści podstawy prawnej przywołania przepisów z Dziennika Ustaw.");
            this.btnRecognizeLegalBasis.UseVisualStyleBackColor = true;
            this.btnRecognizeLegalBasis.Click += new System.EventHandler(this.btnRecognizeLegalBasis_Click);
            // 
            // btnRebuildLegalBasis
            // 
            this.btnRebuildLegalBasis.Image = global::LegislatorWord.MeltazaIntegration.Properties.Resources.RebuildLegalBasis;
            this.btnRebuildLegalBasis.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRebuildLegalBasis.Location = new System.Drawing.Point(90, 15);
            this.btnRebuildLegalBasis.Name = "btnRebuildLegalBasis";
            this.btnRebuildLegalBasis.Size = new System.Drawing.Size(71, 23);
            this.btnRebuildLegalBasis.TabIndex = 3;
            this.btnRebuildLegalBasis.Text = "Popraw";
            this.btnRebuildLegalBasis.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip.SetToolTip(this.btnRebuildLegalBasis, "Poprawia treść podstawy prawnej zgodnie z ZTP.");
            this.btnRebuildLegalBasis.UseVisualStyleBackColor = true;
            this.btnRebuildLegalBasis.Click += new System.EventHandler(this.btnRebuildLegalBasis_Click);
            // 
            // btnAddLegalBasis
            // 
            this.btnAddLegalBasis.Image = global::LegislatorWord.MeltazaIntegration.Properties.Resources.AddToLegalBasis16;
            this.btnAddLegalBasis.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAddLegalBasis.Location = new System.Drawing.Point(163, 15);
            this.btnAddLegalBasis.Name = "btnAddLegalBasis";
            this.btnAddLegalBasis.Size = new System.Drawing.Size(63, 23);
            this.btnAddLegalBasis.TabIndex = 4;
            this.btnAddLegalBasis.Text = "Dodaj";
            this.btnAddLegalBasis.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip.SetToolTip(this.btnAddLegalBasis, "Dodaje kolejną ustawę jako podstawę prawną aktu.");
            this.btnAddLegalBasis.UseVisualStyleBackColor = true;
            this.btnAddLegalBasis.Click += new System.EventHandler(this.btnAddLegalBasis_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtSearch);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(0, 37);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(5);
            this.groupBox1.Size = new System.Drawing.Size(294, 48);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Szukaj w BELTETO Meltaza:";
            // 
            // txtSearch
            // 
            this.txtSearch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtSearch.Location = new System.Drawing.Point(5, 18);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new System.Drawing.Size(284, 20);
            this.txtSearch.TabIndex = 1;
            this.toolTip.SetToolTip(this.txtSearch, "Wpisz tytuł szukanego aktu prawnego.");
            this.txtSearch.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtSearch_KeyUp);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnRunBeltetoMeltaza);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(294, 37);
            this.panel1.TabIndex = 2;
            // 
            // btnRunBeltetoMeltaza
            // 
            this.btnRunBeltetoMeltaza.Image = global::LegislatorWord.MeltazaIntegration.Properties.Resources.meltaza16;
            this.btnRunBeltetoMeltaza.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRunBeltetoMeltaza.Location = new System.Drawing.Point(6, 3);
            this.btnRunBeltetoMeltaza.Name = "btnRunBeltetoMeltaza";
            this.btnRunBeltetoMeltaza.Size = new System.Drawing.Size(134, 25);
            this.btnRunBeltetoMeltaza.TabIndex = 3;
            this.btnRunBeltetoMeltaza.Text = "Uruchom BELTETO Meltaza";
            this.btnRunBeltetoMeltaza.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnRunBeltetoMeltaza.UseVisualStyleBackColor = true;
            this.btnRunBeltetoMeltaza.Click += new System.EventHandler(this.btnRunBeltetoMeltaza_Click);
            // 
            // pnlAll
            // 
            this.pnlAll.Controls.Add(this.gbAll);
            this.pnlAll.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlAll.Location = new System.Drawing.Point(0, 131);
            this.pnlAll.Name = "pnlAll";
            this.pnlAll.Size = new System.Drawing.Size(294, 451);
            this.pnlAll.TabIndex = 2;
            // 
            // gbAll
            // 
            this.gbAll.Controls.Add(this.treeView);
            this.gbAll.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbAll.Location = new System.Drawing.Point(0, 0);
            this.gbAll.Name = "gbAll";
            this.gbAll.Padding = new System.Windows.Forms.Padding(5);
            this.gbAll.Size = new System.Drawing.Size(294, 451);
            this.gbAll.TabIndex = 1;
            this.gbAll.TabStop = false;
            this.gbAll.Text = "Podstawa prawna";
            // 
            // toolTip
            // 
            this.toolTip.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.toolTip.ToolTipTitle = "Pomoc";
            // 
            // MeltazaProductListPane
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlAll);
            this.Controls.Add(this.pnlTop);
            this.MinimumSize = new System.Drawing.Size(235, 170);
            this.Name = "MeltazaProductListPane";
            this.Size = new System.Drawing.Size(294, 582);
            this.pnlTop.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.pnlAll.ResumeLayout(false);
            this.gbAll.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.TreeView treeView;
        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.Button btnRebuildLegalBasis;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Button btnRecognizeLegalBasis;
        private System.Windows.Forms.TextBox txtSearch;
        private System.Windows.Forms.Panel pnlAll;
        private System.Windows.Forms.GroupBox gbAll;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button btnAddLegalBasis;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnRunBeltetoMeltaza;
    }
}

namespace GALRIZO.BestiaPlugin.WordAddIn
{
    using global::System;
    using global::System.Collections.Generic;
    using global::Microsoft.Office.Tools.Ribbon;
    
    partial class BestiaRibbon : Microsoft.Office.Tools.Ribbon.RibbonBase
    {
        private System.ComponentModel.IContainer components = null;

        public BestiaRibbon()
                    : base(Globals.Factory.GetRibbonFactory())
        {
            this.InitializeComponent();
        }
        
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if ((disposing && (components != null)))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        #region Component Designer generated code
        
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Microsoft.Office.Tools.Ribbon.RibbonDialogLauncher ribbonDialogLauncherImpl1 = this.Factory.CreateRibbonDialogLauncher();
            this.tab1 = this.Factory.CreateRibbonTab();
            this.group1 = this.Factory.CreateRibbonGroup();
            this.btnBudgedCreator = this.Factory.CreateRibbonButton();
            this.btnSelectBudgedReport = this.Factory.CreateRibbonButton();
            this.group2 = this.Factory.CreateRibbonGroup();
            this.btnBudgedStatementCreator = this.Factory.CreateRibbonButton();
            this.btnSelectStatementReport = this.Factory.CreateRibbonButton();
            this.groupWpf = this.Factory.CreateRibbonGroup();
            this.WpfWizard = this.Factory.CreateRibbonButton();
            this.WpfSingleRaport = this.Factory.CreateRibbonButton();
            this.group3 = this.Factory.CreateRibbonGroup();
            this.btnOptions = this.Factory.CreateRibbonButton();
            this.btnAbout = this.Factory.CreateRibbonButton();
            this.group4 = this.Factory.CreateRibbonGroup();
            this.button1 = this.Factory.CreateRibbonButton();
            this.button2 = this.Factory.CreateRibbonButton();
            this.tab1.SuspendLayout();
            this.group1.SuspendLayout();
            this.group2.SuspendLayout();
            this.groupWpf.SuspendLayout();
            this.group3.SuspendLayout();
            this.group4.SuspendLayout();
            this.SuspendLayout();
            // 
            // tab1
            // 
            this.tab1.Groups.Add(this.group1);
            this.tab1.Groups.Add(this.group2);
            this.tab1.Groups.Add(this.groupWpf);
            this.tab1.Groups.Add(this.group3);
            this.tab1.Groups.Add(this.group4);
            this.tab1.Label = "Finanse Publiczne";
            this.tab1.Name = "tab1";
            // 
            // group1
            // 
            this.group1.Items.Add(this.btnBudgedCreator);
            this.group1.Items.Add(this.btnSelectBudgedReport);
            this.group1.Label = "Uchwała budżetowa";
            this.group1.Name = "group1";
            // 
            // btnBudgedCreator
            // 
            this.btnBudgedCreator.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.btnBudgedCreator.Image = Properties.Resources.raport_xml_z_bestii;
            this.btnBudgedCreator.Label = "Kreator uchwały budżetowej";
            this.btnBudgedCreator.Name = "btnBudgedCreator";
            this.btnBudgedCreator.ShowImage = true;
            this.btnBudgedCreator.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnBudgedCreator_Click);
            // 
            // btnSelectBudgedReport
            // 
            this.btnSelectBudgedReport.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.btnSelectBudgedReport.Image = ((System.Drawing.Image)(Properties.Resources._48x48_wydatki_inwestycyjne));
            this.btnSelectBudgedReport.Label = "Wybierz raport";
            this.btnSelectBudgedReport.Name = "btnSelectBudgedReport";
            this.btnSelectBudgedReport.ShowImage = true;
            this.btnSelectBudgedReport.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnSelectBudgedReport_Click);
            // 
            // group2
            // 
            this.group2.Items.Add(this.btnBudgedStatementCreator);
            this.group2.Items.Add(this.btnSelectStatementReport);
            this.group2.Label = "Sprawozdanie budżetowe";
            this.group2.Name = "group2";
            // 
            // btnBudgedStatementCreator
            // 
            this.btnBudgedStatementCreator.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.btnBudgedStatementCreator.Image = Properties.Resources.BudgetReport48;
            this.btnBudgedStatementCreator.Label = "Kreator sprawozdania budżetu";
            this.btnBudgedStatementCreator.Name = "btnBudgedStatementCreator";
            this.btnBudgedStatementCreator.ShowImage = true;
            this.btnBudgedStatementCreator.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnBudgedStatementCreator_Click);
            // 
            // btnSelectStatementReport
            // 
            this.btnSelectStatementReport.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.btnSelectStatementReport.Image = ((System.Drawing.Image)(Properties.Resources._48x48_wydatki_inwestycyjne));
            this.btnSelectStatementReport.Label = "Wybierz raport";
            this.btnSelectStatementReport.Name = "btnSelectStatementReport";
            this.btnSelectStatementReport.ShowImage = true;
            this.btnSelectStatementReport.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnSelectStatementReport_Click);
            // 
            // groupWpf
            // 
            this.groupWpf.Items.Add(this.WpfWizard);
            this.groupWpf.Items.Add(this.WpfSingleRaport);
            this.groupWpf.Label = "WPF";
            this.groupWpf.Name = "groupWpf";
            // 
            // WpfWizard
            // 
            this.WpfWizard.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.WpfWizard.Image = Properties.Resources.WPF48;
            this.WpfWizard.Label = "Kreator WPF";
            this.WpfWizard.Name = "WpfWizard";
            this.WpfWizard.ShowImage = true;
            this.WpfWizard.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.WpfWizard_Click);
            // 
            // WpfSingleRaport
            // 
            this.WpfSingleRaport.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.WpfSingleRaport.Image = ((System.Drawing.Image)(Properties.Resources._48x48_wydatki_inwestycyjne));
            this.WpfSingleRaport.Label = "Wybierz raport";
            this.WpfSingleRaport.Name = "WpfSingleRaport";
            this.WpfSingleRaport.ShowImage = true;
            this.WpfSingleRaport.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.WpfSingleRaport_Click);
            // 
            // group3
            // 
            this.group3.DialogLauncher = ribbonDialogLauncherImpl1;
            this.group3.Items.Add(this.btnOptions);
            this.group3.Items.Add(this.btnAbout);
            this.group3.Label = "Opcje";
            this.group3.Name = "group3";
            // 
            // btnOptions
            // 
            this.btnOptions.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.btnOptions.Image = ((System.Drawing.Image)(Properties.Resources._48x48_zadania_zlecone));
            this.btnOptions.Label = "Opcje";
            this.btnOptions.Name = "btnOptions";
            this.btnOptions.ShowImage = true;
            this.btnOptions.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnOptions_Click);
            // 
            // btnAbout
            // 
            this.btnAbout.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.btnAbout.Image = ((System.Drawing.Image)(Properties.Resources.Bestia));
            this.btnAbout.Label = "O dodatku";
            this.btnAbout.Name = "btnAbout";
            this.btnAbout.ShowImage = true;
            this.btnAbout.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnAbout_Click);
            // 
            // group4
            // 
            this.group4.Items.Add(this.button1);
            this.group4.Items.Add(this.button2);
            this.group4.Label = "group4";
            this.group4.Name = "group4";
            this.group4.Visible = false;
            // 
            // button1
            // 
            this.button1.Label = "Zapisz typ raportu";
            this.button1.Name = "button1";
            this.button1.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Label = "Test wariable";
            this.button2.Name = "button2";
            this.button2.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button2_Click);
            // 
            // BestiaRibbon
            // 
            this.Name = "BestiaRibbon";
            // 
            // RibbonType property (deprecated in Visual Studio 2010)
            // 
            this.RibbonType = "Microsoft.Word.Document";
            this.Tabs.Add(this.tab1);
            this.Load += new Microsoft.Office.Tools.Ribbon.RibbonUIEventHandler(this.BestiaRibbon_Load);
            this.tab1.ResumeLayout(false);
            this.tab1.PerformLayout();
            this.group1.ResumeLayout(false);
            this.group1.PerformLayout();
            this.group2.ResumeLayout(false);
            this.group2.PerformLayout();
            this.groupWpf.ResumeLayout(false);
            this.groupWpf.PerformLayout();
            this.group3.ResumeLayout(false);
            this.group3.PerformLayout();
            this.group4.ResumeLayout(false);
            this.group4.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        internal RibbonTab tab1;
        internal RibbonGroup group1;
        internal RibbonButton btnBudgedCreator;
        internal RibbonGroup group2;
        internal RibbonButton btnBudgedStatementCreator;
        internal RibbonButton btnSelectBudgedReport;
        internal RibbonButton btnSelectStatementReport;
        internal RibbonGroup group3;
        internal RibbonButton btnAbout;
        internal RibbonButton btnOptions;
        internal RibbonGroup groupWpf;
        internal RibbonButton WpfWizard;
        internal RibbonButton WpfSingleRaport;
        internal RibbonGroup group4;
        internal RibbonButton button1;
        internal RibbonButton button2;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "16.0.0.0")]
    internal sealed class ThisRibbonCollection : Microsoft.Office.Tools.Ribbon.RibbonCollectionBase
    {
        internal BestiaRibbon BestiaRibbon
        {
            get
            {
                return this.GetRibbon<BestiaRibbon>();
            }
        }

        internal ThisRibbonCollection(Microsoft.Office.Tools.Ribbon.RibbonFactory factory)
                    : base(factory)
        {
        }
    }
}

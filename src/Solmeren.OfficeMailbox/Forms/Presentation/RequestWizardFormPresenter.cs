/*
 * Drives a multi-page request wizard. The constructor checks the controller, empties a temporary
 * working folder and fixes the path of the package zip inside it, and Initialize wires the view's
 * events. In the join step the password is checked and the service proxy is created in a
 * background operation. In the build step a request is built from the view's info, the chosen
 * wizard type and the collected legal acts, then saved as XML and zipped. In the send step that
 * zip is uploaded. Each background run records its kind in asyncSource, which
 * View_AsyncProcessCompleted uses to pick the handler that moves the wizard forward; service
 * lookups read the proxy made by the join step and cache their results in fields.
 */
namespace Solmeren.OfficeMailbox.Forms.Presentation
{
  using System;
  using System.Collections.Generic;
  using System.IO;
  using System.Linq;
  using System.Text;
  using System.Threading;
  using System.Xml.Linq;

  using Solmeren.ArchivePackages;
  using Solmeren.Common;
  using Solmeren.Common.Logger;
  using Solmeren.Common.Responses;
  using Solmeren.OfficeMailbox.ArchivePackagesExtesions;
  using Solmeren.OfficeMailbox.Forms.Presentation.Views;
  using Solmeren.OfficeMailbox.Forms.Services;
  using Solmeren.OfficeMailbox.Models;
  using Solmeren.OfficeMailbox.Package;
  using Solmeren.OfficeMailbox.Providers;
  using Solmeren.OfficeMailbox.Providers.LegalActs.Interfaces;
  using Solmeren.OfficeMailbox.Request;
  using Solmeren.OfficeMailbox.Services;
  using Solmeren.OfficeMailbox.Services.OfficeMailboxService;
  using Solmeren.Services;
  using CommonShared;

  using EventArgs = System.EventArgs;
  using OfficeMailboxService = Solmeren.OfficeMailbox.Services.OfficeMailboxService;

  /// <summary>
  /// Each new instance empties the shared temporary folder, so any package or XML left there
  /// earlier is removed before this wizard starts.
  /// </summary>
  internal class RequestWizardFormPresenter : BasePresenter<IRequestWizardFormView>,IMasterPresenter
  {
    #region Fields

    /// <summary>
    /// Supplies the legal act providers, authorization data, proxy settings and client options; the
    /// constructor requires it and four of its providers to be non-null.
    /// </summary>
    private readonly IOfficeMailboxController controller;

    /// <summary>
    /// Typ <see cref="WizardTypes"/> wniosku.
    /// </summary>
    private WizardTypes? type;

    /// <summary>
    /// Flaga informuje o powodzniu wysyłki pakietu.
    /// </summary>
    private bool isSent;

    /// <summary>
    /// Cache for GetPagesId: stays null until a call to the service succeeds and is never refetched
    /// after that.
    /// </summary>
    private List<int> _pagesID;

    /// <summary>
    /// Issues from every page in one list, each entry tagged with its page id; an entry's
    /// Attachments stays null until GetIssuseAttachments first asks for that issue.
    /// </summary>
    private List<IssuesWithAttachmentsModel> _collection;
    #endregion
    /// <summary>
    /// Null until JoinOfficeMailboxService succeeds; View_JoinService and AsyncJoinCompleted test
    /// this null state to decide whether joining is still needed or has worked.
    /// </summary>
    OfficeMailboxServiceProxy officeMailboxServiceProxy;

    /// <summary>
    /// Rodzaj async process (Budowanie lub pobrania zapytań)
    /// </summary>
    private AsyncSources asyncSource;

    #region Constructors and Destructors

    /// <summary>
    /// Initializes a new instance of the <see cref="RequestWizardFormPresenter"/> class.
    /// 
    /// </summary>
    /// <param name="view">
    /// Instancja interfejsu komutracji z widokiem
    /// </param>
    /// <param name="controller">
    /// Instancja controlera.
    /// </param>
    /// <exception cref="Exception">
    /// Gdy niepodano w kontrolerze instancji 
    /// <see cref="IOfficeMailboxController.LegislativeBodies"/>,
    /// <see cref="IOfficeMailboxController.ZipxLegalActsProvider"/>,
    /// <see cref="IOfficeMailboxController.NonZipxLegalActsProvider"/>.
    /// </exception>
    public RequestWizardFormPresenter(IRequestWizardFormView view, IOfficeMailboxController controller)
      : base(view)
    {
      if (controller == null)
      {
        throw new Exception("Nie podano controlera!");
      }

      if (controller.LegislativeBodies == null)
      {
        throw new Exception("Nie podano oraganów wydających!");
      }

      if (controller.ZipxLegalActsProvider == null)
      {
        throw new Exception("Nie podano dostarczyciela aktów prawnych LAPX!");
      }

      if (controller.NonZipxLegalActsProvider == null)
      {
        throw new Exception("Nie podano dostarczyciela aktów prawnych nie LAPX!");
      }

      // 1. tworzenie katalogu tymczasowego
      WorkingDir = new DirectoryInfo(
        Path.Combine(
          Path.Combine(Path.GetTempPath(), new AssemblyInformation(System.Reflection.Assembly.GetEntryAssembly()).Title),
          "MINERO"));

      // The folder is the system temp path, then the entry assembly's title, then a fixed
      // subfolder; it is created when missing.
      if (!WorkingDir.Exists)
      {
        WorkingDir.Create();
      }

      // Emptying the folder matters because later steps test ArchivePackageFileInfo.Exists, and a
      // zip left from an earlier run would look like a freshly built package.
      DirectoryInfoExtension.DeleteContent(WorkingDir);

      // 2. inicjalizajca pól
      this.controller = controller;
      // Fixed package path: BuildArchivePackage writes this zip, and GetRequest, SendRequest and
      // RemoveSignature read it.
      var path = Path.Combine(WorkingDir.FullName, "Wniosek.zip");
      ArchivePackageFileInfo = new FileInfo(path);
      // Starts empty; BuildArchivePackage hands this same list to the build model.
      LegalActs = new List<ILegalActInfo>();
    }

    #endregion
    /// <summary>
    /// Reading before any type is set throws, because the getter takes Value of an empty nullable;
    /// the setter goes through SetRequestType so that a change resets the wizard.
    /// </summary>
    public WizardTypes RequestType
    {
      get { return type.Value; }
      set { SetRequestType(value); }
    }
    /// <summary>
    /// Copied into the build model as it stands when BuildArchivePackage runs.
    /// </summary>
    public List<OfficeMailboxService.RequestAttachment> WidrawRequestAttachments 
    {
      get;
      set;
    }

    public Solmeren.Common.Interfeces.Networking.IProxySettings ProxySettings
    {
      get { return controller.ProxySettings; }
    }

    public List<ILegalActInfo> LegalActs { get; private set; }

    public DirectoryInfo WorkingDir { get; private set; }

    public FileInfo ArchivePackageFileInfo { get; set; }

    /// <summary>
    /// Set from the password check only, so it can be true even when creating the proxy then fails.
    /// </summary>
    public bool IsJoin { get; private set; }

    /// <summary>
    /// Written over the view's RequestInfo.UserAdnotation at build time, replacing whatever the
    /// info control held.
    /// </summary>
    public string UserAdnotations { get; set; }

    public IArchivePackagesProvider ArchivePackagesProvider
    {
      get { return controller.ArchivePackagesProvider; }
    }

    public MailboxClientOptions MailboxClientOptions 
    {
      get
      {
        return controller.MailboxClientOptions;
      }
      set
      {
        controller.MailboxClientOptions = value;
      }
    }

    #region Events

    public event EventHandler<EventArgs> SetupSummaryControl;

    public event EventHandler<EventArgs> SetupContentControl;

    public event EventHandler<EventArgs> SetupInfoControl;

    public event EventHandler<Solmeren.Common.Interfeces.EventArgs<AsyncSources>> AsyncProcessCompleted;

    /// <summary>
    /// Static, so subscribers hear saves from every presenter instance; the sender argument is the
    /// package's full path string, not the presenter.
    /// </summary>
    public static event EventHandler RequestPackageSaved;

    #endregion


    #region Methods

    /// <summary>
    /// Handlers are attached with += and not detached in this class.
    /// </summary>
    protected override void Initialize()
    {
      this.View.LoadRequestInfoPage += this.View_LoadRequestInfoPage;
      this.View.LoadRequestTypePage += this.View_LoadRequestTypePage;
      this.View.LoadRequestContentPage += this.View_LoadRequestContentPage;
      this.View.LoadRequestSummaryPage += this.View_LoadRequestSummaryPage;
      this.View.LoadSelectArchivalPackagePage += this.View_LoadSelectArchivalPackagePage;

      this.View.BuildRequest += this.View_BuildRequest;

      this.View.AsyncProcessCompleted += this.View_AsyncProcessCompleted;
      this.View.SendRequest += this.View_SendRequest;

      this.View.JoinService += this.View_JoinService;

      this.View.SetValues += this.View_SetValues;

      this.View.RemoveSignature += this.View_RemoveSignature;
    }

    /// <summary>
    /// Returns null when no type has been set yet, or for a wizard type not listed here.
    /// </summary>
    public ILegalActsProvider GetLegalActProvider()
    {
      switch (this.type)
      {
        case WizardTypes.Zipx:
          {
            return this.controller.ZipxLegalActsProvider;
          }

        case WizardTypes.NonZipx:
          {
            return this.controller.NonZipxLegalActsProvider;
          }
        case WizardTypes.Withdraw:
          {
            return this.controller.WithdrawLegalActsProvider;
          }
        case WizardTypes.LegalSupervision:
          {
            return this.controller.LegalSupervisionLegalActsProvider;
          }
        case WizardTypes.RioOpinion:
          {
            return this.controller.RioOpinionProvider;
          }
      }
      return null;
    }
    /// <summary>
    /// Pobranie adresatów Urzędowej Poczty Elektronicznej dla wskazanej organizacji w <see cref="OfficeMailboxServiceProxy.ConfirmClientAuthorization"/>
    /// </summary>
    /// <returns>Obiekt <see cref="OfficeMailboxService.Institution"/></returns>
    public OfficeMailboxService.Institution GetRecipient()
    {
      try
      {
        // A failure, including the one raised while the proxy is still null, is logged and gives
        // null.
        return officeMailboxServiceProxy.GetDefaultReceiver();
      }
      catch (Exception e)
      {
        SolmerenLogger.Log(Solmeren.Common.Logger.ErrorLevels.Error, e);
      }
      return null;
    }

    public OfficeMailboxService.User GetEmployee()
    {
      try
      {
        // Same pattern as GetRecipient: errors are logged and the caller gets null.
        return officeMailboxServiceProxy.GetEmployee();
      }
      catch (Exception e)
      {
        SolmerenLogger.Log(Solmeren.Common.Logger.ErrorLevels.Error, e);
      }
      return null;
    }

    /// <summary>
    /// Pobranie nadawcy Urzędowej Poczty Elektronicznej dla wskazanej organizacji w <see cref="OfficeMailboxServiceProxy.ConfirmClientAuthorization"/>
    /// </summary>
    /// <returns>Obiekt <see cref="OfficeMailboxService.Institution"/></returns>
    public OfficeMailboxService.Institution GetSender()
    {
      try
      {
        return officeMailboxServiceProxy.GetSender();
      }
      catch (Exception e)
      {
        SolmerenLogger.Log(Solmeren.Common.Logger.ErrorLevels.Error, e);
      }
      return null;
    }

    /// <summary>
    /// Pobranie informacji czy provider jest objęty programem pilotażowym.
    /// </summary>
    /// <returns></returns>
    public bool IsInPIlotProgram()
    {
      try
      {
        // GetSupervisionAccess catches its own errors, so in practice this reads the flags of
        // either the cached model or a freshly created empty one.
        var accessModel = this.GetSupervisionAccess();
        if (accessModel.IsRioEnabled || accessModel.IsSupervisionEnabled)
        {
          return true;
        }
        return false;
      }
      catch (Exception e)
      {
        SolmerenLogger.Log(Solmeren.Common.Logger.ErrorLevels.Error, e);
      }
      return false;
    }

    /// <summary>
    /// Pobranie informacji czy provider jest objęty programem badania zgodności aktów prawnych z konstytucją.
    /// </summary>
    /// <returns></returns>
    public bool IsRio()
    {
      try
      {
        // Only the Rio flag counts here, unlike IsInPIlotProgram, which also accepts the
        // supervision flag.
        var accessModel = this.GetSupervisionAccess();
        if (accessModel.IsRioEnabled)
        {
          return true;
        }
        return false;
      }
      catch (Exception e)
      {
        SolmerenLogger.Log(Solmeren.Common.Logger.ErrorLevels.Error, e);
      }
      return false;
    }

    /// <summary>
    /// Cache of the supervision access list; BuildArchivePackage passes this field directly, so the
    /// build model gets null unless some lookup filled it first.
    /// </summary>
    SupervisionAccessModel accessModel = null;
    public OfficeMailboxService.SupervisionAccessModel GetSupervisionAccess()
    {
      try
      {
        if (accessModel == null)
        {
          accessModel = officeMailboxServiceProxy.GetSupervisionAccessList();
        }
        return accessModel;
      }
      catch (Exception e)
      {
        SolmerenLogger.Log(Solmeren.Common.Logger.ErrorLevels.Error, e);
      }
      // The fallback model is not cached, so the next call tries the service again.
      return new SupervisionAccessModel();
    }

    /// <summary>
    /// Zgłoszenie tworzenia nowej sprawy pokontroli.
    /// </summary>
    /// <returns></returns>
    public int? GetIssueId()
    {
      // Unlike the other lookups there is no catch here, so a missing proxy or a service error
      // reaches the caller.
      return officeMailboxServiceProxy.CreateIssue();
    }

    public List<int> GetPagesId()
    {
      try
      {
        // The first successful call fixes the list. A null from the service becomes an empty list,
        // so the service is not asked again. An exception leaves the field null, returns null, and
        // the next call retries.
        if (_pagesID == null)
        {
          var id = officeMailboxServiceProxy.GetPagesID();
          if (id != null)
          {
            _pagesID = id;
          }
          else
          {
            _pagesID = new List<int>();
          }
          
        }
        return _pagesID;
      }
      catch (Exception e)
      {
        SolmerenLogger.Log(Solmeren.Common.Logger.ErrorLevels.Error, e);
      }
      return null;
    }

    /// <summary>
    /// Pobranie istniejących sprawa
    /// </summary>
    /// <returns></returns>
    public List<IssuesWithAttachmentsModel> GetIssues(int pageId)
    {

      // sprawdzenie czy dla strony jest już pobrana kolekcja istniejacych spraw
      if (_collection == null)
      {
        // A page is fetched only when no entry carries its id. A page whose fetch returned no
        // issues adds nothing, so for example page 5 with zero issues is fetched again on every
        // call.
        AddIssuesToCollection(pageId);
      }
      else
      {
        // jezeli nie ma to mozna pobrac
        var items = _collection.Where(c => c.PageID == pageId).FirstOrDefault();
        if (items == null)
        {
          AddIssuesToCollection(pageId);
        }
      }

      // Returns a new list, so callers changing it do not alter the cache, though its elements are
      // the cached models.
      var ret = _collection.Where(c => c.PageID == pageId);
      return ret.ToList();
    }

    /// <summary>
    /// pobranie załączników dla sprawy z kolekcji
    /// </summary>
    /// <param name="issuseId"></param>
    /// <returns></returns>
    public List<RequestAttachment> GetIssuseAttachments(int issuseId)
    {
      // Looks up the first issue with this id across all pages; returns null when no issues have
      // been loaded or the id is not among them.
      if (_collection != null)
      {
        var model = _collection.Where(c => c.Issue.Id == issuseId).FirstOrDefault();
        if (model != null)
        {
          if (model.Attachments == null)
          {
            AddAtachmentsToCollection(model);
          }
          // IndexOf finds the same model instance, so this returns the attachments just set on
          // model.
          var index = _collection.IndexOf(model);
          return _collection[index].Attachments;
        }
      }
      return null;
    }

    /// <summary>
    /// dodanie do kolekcji spraw istniejących dla wskazanej strony.
    /// </summary>
    /// <param name="pageId"></param>
    private void AddIssuesToCollection(int pageId)
    {
      if (_collection == null)
      {
        _collection = new List<IssuesWithAttachmentsModel>();
      }

      // Issues are collected first, so an exception from the service adds nothing to _collection,
      // although an empty _collection may already have been created above.
      List<IssuesWithAttachmentsModel> tmp = new List<IssuesWithAttachmentsModel>();


      var issues = officeMailboxServiceProxy.GetEntityOutgoingIssues(pageId);
      if (issues != null)
      {
        foreach (var issue in issues)
        {
          // A null attachment list marks the issue as not yet loaded for GetIssuseAttachments.
          tmp.Add(new IssuesWithAttachmentsModel(pageId, issue, null));
        }
      }
      _collection.AddRange(tmp);
    }

    /// <summary>
    /// dodanie do kolekcji w miejscu wskazanym przez model informacji załacznikach.
    /// </summary>
    /// <param name="model"></param>
    private void AddAtachmentsToCollection(IssuesWithAttachmentsModel model)
    {
      var index = _collection.IndexOf(model);
      var atachs = officeMailboxServiceProxy.GetIssueAttachments(model.Issue.Id);
      if (atachs != null)
      {
        _collection[index].SetAttachments(atachs.ToList());
      }
      else
      {
        // Storing an empty list even when the service returns null marks the issue as loaded, so
        // it is not fetched again.
        _collection[index].SetAttachments(new List<RequestAttachment>());
      }

    }


    private void BuildArchivePackage(IBaseRequest request)
    {
      // The XML is written into the working folder first; ArchivePackageHelper then builds the zip
      // at the package path.
      request.Save(Path.Combine(this.WorkingDir.FullName, "Wniosek.xml"));

      ArchivePackageHelper.Create(request, this.ArchivePackageFileInfo.FullName);

      // Refresh is needed because FileInfo caches Exists; without it the just-written zip could
      // still look absent and the event would not fire.
      this.ArchivePackageFileInfo.Refresh();
      if (RequestPackageSaved.IsNotNull() && this.ArchivePackageFileInfo.Exists)
      {
        RequestPackageSaved(this.ArchivePackageFileInfo.FullName, EventArgs.Empty);
      }
    }

    public string GetWorkingDir()
    {
      // Each call creates a new uniquely named subfolder; the next presenter's constructor removes
      // it with the rest of the working folder.
      var path = Path.Combine(WorkingDir.FullName, Guid.NewGuid().ToString());
      Directory.CreateDirectory(path);

      return path;
    }

    /// <summary>
    /// Extracts the package on every call and disposes the extracted copy after reading the
    /// request; returns null when no zip has been built.
    /// </summary>
    public IBaseRequest GetRequest()
    {
      if (ArchivePackageFileInfo.Exists)
      {
        using (var archPack = ArchivePackage.ExtractPackage(ArchivePackageFileInfo.FullName))
        {
          return archPack.GetRequest();
        }
      }
      return null;
    }

    public void GoToNext()
    {
      View.GoToNext();
    }


    #region Asynchronous tasks

    /// <summary>
    /// Pobranie wszystkich danych na temat klienta Urzędowej Poczty Elektronicznej
    /// </summary>
    private void JoinOfficeMailboxService()
    {
      try
      {
        // The proxy uses the controller's proxy settings and authorization data; its progress
        // events are passed on to the view. If construction throws, the field stays null and
        // AsyncJoinCompleted does not advance.
        this.officeMailboxServiceProxy = new OfficeMailboxServiceProxy(this.controller.ProxySettings, this.controller.ServiceAuthorizationData);
        this.officeMailboxServiceProxy.SendProgressChanged += officeMailboxServiceProxy_SendProgressChanged;
        this.officeMailboxServiceProxy.ConfirmTransferStarted += new EventHandler(officeMailboxServiceProxy_ConfirmTransferStarted);
      }
      catch (Exception e)
      {
        SolmerenLogger.Log(Solmeren.Common.Logger.ErrorLevels.Error, e);
        this.View.ShowErrorMessage(e.Message);
      }
    }
    /// <summary>
    /// Zbudowanie całego pakietu archiwalnego.
    /// </summary>
    private void BuildArchivePackage()
    {
      try
      {
        // The old zip is deleted first, so a failed build leaves Exists false and
        // AsyncBuildCompleted stays on the current page; FileInfo.Delete does nothing when the
        // file is missing.
        this.ArchivePackageFileInfo.Delete();
        this.ArchivePackageFileInfo.Refresh();
        this.View.RequestInfoControl.RequestInfo.UserAdnotation = UserAdnotations;
        BuildRequestModel model = new BuildRequestModel();
        model._requestInfo = this.View.RequestInfoControl.RequestInfo;
        // The nullable type field is passed as is, so a build before any type is chosen hands null
        // to the service.
        model.type = type;
        model.legalActs = LegalActs;
        model.WidrawRequestAttachments = this.WidrawRequestAttachments;
        model.accessModel = accessModel;
        var service = new BuildRequestService();

        var request = service.BuildRequest(model);

        BuildArchivePackage(request);
      }
      catch (Exception exception)
      {
        SolmerenLogger.Log(Solmeren.Common.Logger.ErrorLevels.Error, exception);
        this.View.ShowErrorMessage(string.Format("Nie udało się utworzyć wniosku!\r\n{0}", exception.Message));
      }
    }

    /// <summary>
    /// Wysłanie pakietu do Uzrzędowej Poczty Elektronicznej.
    /// </summary>
    private void SendRequest()
    {
      // The saved event is raised again here with the same path, before the upload starts.
      if (RequestPackageSaved.IsNotNull() && this.ArchivePackageFileInfo.Exists)
      {
        RequestPackageSaved(this.ArchivePackageFileInfo.FullName, EventArgs.Empty);
      }

      // The request id sent to the service is read from the request inside the built zip, not from
      // the view.
      var requestId = GetRequest().Id;

      var result = this.officeMailboxServiceProxy.SendPackage(requestId, this.ArchivePackageFileInfo.FullName);
      if (!result.Success)
      {
        // On a background thread the view's skins are set up again before the error dialog; any
        // exception from that call is ignored.
        if (Thread.CurrentThread.IsBackground)
        {
          try
          {
            this.View.InitializeSkins(true);
          }
          catch
          {
          }
        }

        this.View.ShowErrorMessage(string.Format("Nie udało się wysłać wniosku!\r\n{0}", result.Message));
        // isSent decides whether AsyncSendCompleted moves on once the background run ends.
        isSent = false;
      }
      else
      {
        isSent = true;
      }
    }


    #endregion

    /// <summary>
    /// metoda wykorzystywana do uruchomienia procesu asynchronicznego.
    /// </summary>
    /// <param name="d"></param>
    public void AsyncPrecess(Solmeren.Core.UI.AsyncProcessDelegate d, AsyncSources source)
    {
      // The kind is stored before the run starts, because View_AsyncProcessCompleted reads it to
      // choose the completion step; starting another run overwrites it.
      this.asyncSource = source;
      this.View.RunAsyncOperation(d);
    }

    /// <summary>
    /// Ustawienie typu wniosku.
    /// </summary>
    /// <param name="type">
    /// Typ <see cref="WizardTypes" /> wypełnianego wniosku.
    /// </param>
    private void SetRequestType(WizardTypes type)
    {
      // Setting the same type again does nothing. A different type rebuilds the wizard pages and
      // deletes any built zip, so a package made for the previous type has to be built again.
      if (!this.type.HasValue || (type != this.type))
      {
        this.type = type;
        this.View.SetWizard(type);
        this.ArchivePackageFileInfo.Delete();
      }
    }

    /// <summary>
    /// Zakończenie wysylania pakietu do Urzędowej Poczty Elektronicznej
    /// </summary>
    private void AsyncSendCompleted()
    {
      // On failure nothing happens here, since SendRequest has already shown the error.
      if (this.isSent)
      {
        this.View.GoToNext();
        this.controller.OnRequestHasBeenSent(this.ArchivePackageFileInfo.FullName);

        var successInfo = "Wniosek został wysłany i przetworzony przez Urzędową Pocztę Elektroniczną. Na wskazane w MINERO adresy e-mail zostanie wysłane urzędowe poświadczenie przedłożenia (UPP) w postaci pliku ZIP zawierającego podpisany plik XML oraz plik PDF.";
        this.View.SendCompleted(successInfo);
      }
    }

    /// <summary>
    /// Zakończenie budowania pakietu do wysylki do Urzędowej Poczty Elektronicznej
    /// </summary>
    private void AsyncBuildCompleted()
    {
      // Moves forward only when the build produced the zip; errors were already shown by
      // BuildArchivePackage.
      if (this.ArchivePackageFileInfo.Exists)
      {
        this.View.GoToNext();
      }
    }

    /// <summary>
    /// Zakończenie łączenia zy Urzędową Pocztą Elektroniczną
    /// </summary>
    private void AsyncJoinCompleted()
    {
      // A proxy left null by a failed join keeps the wizard on the join page.
      if (officeMailboxServiceProxy != null)
      {
        this.View.GoToNext();
      }
    }

    /// <summary>
    /// Weryfikacja hasła do Urzędowej Poczty Eletronicznej. Pokazanie okienka. (Zastępstwo pracy w PIN)
    /// </summary>
    /// <returns></returns>
    private ActionResult IsPasswordValid()
    {
      // When prompting is on, the typed password must equal the stored one; otherwise the stored
      // password is used without asking. View_JoinService starts joining only when the success
      // result's Message is non-empty.
      if (this.controller.ShowPasswordPromptDialog)
      {
        var password = this.View.ShowConfirmPasswordForm(this.controller.ServiceAuthorizationData.Login);
        if (password != this.controller.ServiceAuthorizationData.Password)
        {
          return ActionResult.CreateError(new Exception("Niepoprawny login lub hasło do Urzędowej Poczty Elektronicznej!"));
        }
        return ActionResult.CreateSuccess(password);

      }
      else
      {
        return ActionResult.CreateSuccess(this.controller.ServiceAuthorizationData.Password);
      }
    }

    /// <summary>
    /// Only direct children of the request's root element are examined; any element with local name
    /// Signature is removed whatever its namespace, and signatures nested deeper stay.
    /// </summary>
    private void RemoveSignature()
    {
      using (var archive = ArchivePackage.ExtractPackage(this.ArchivePackageFileInfo.FullName))
      {
        var request = archive.GetRequestPath();

        var reqDoc = XElement.Load(request);

        var signElements = reqDoc.Elements().Where(x => x.Name.LocalName == "Signature").ToList();

        // Each pass detaches the first remaining signature from the tree and drops it from the
        // list, so the loop ends after removing all of them.
        while (signElements.Count > 0)
        {
          signElements[0].Remove();
          signElements.RemoveAt(0);
        }

        // The edited XML is written back over the extracted request file before the archive is
        // closed with true.
        reqDoc.Save(request);

        archive.Close(true);
      }
    }
    #endregion

    #region Sżacowanie procentowe Skojarzenie eventu zdarzenia z eventem widoku wysyłki.

    /// <summary>
    /// Skojarzenie eventu ConfirmTransferStarted 
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    void officeMailboxServiceProxy_ConfirmTransferStarted(object sender, EventArgs e)
    {
      if (View != null)
      {
        View.OnAsyncProcessProgressChanged("Trwa przetwarzanie wniosku przez Urzędową Pocztę Elektroniczną...");
      }
    }

    /// <summary>
    /// Skojarzenie eventu SendProgressChanged 
    /// </summary>
    void officeMailboxServiceProxy_SendProgressChanged(object sender, Solmeren.Common.Interfeces.EventArgs<int, int> e)
    {
      // Percent sent is current over total, for example 512 of 2048 gives 25; with a total of 0
      // the value stays 0 and the view shows 0%. The N0 format rounds to a whole number.
      if (this.View != null)
      {
        double proc = 0;
        var current = e.Entity;
        var max = e.Entity2;

        try
        {
          if (e.Entity2 != 0)
          {
            proc = 100d * current / max;
          }
        }
        catch { }

        this.View.OnAsyncProcessProgressChanged(
          string.Format("Trwa wysyłanie pliku wniosku. Wysłano {0}%", proc.ToString("N0")));
      }
    }
    #endregion

    /// <summary>
    /// Ustawienie właściwości kontrolki.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void View_SetValues(object sender, EventArgs e)
    {
      var sb = new StringBuilder();
      // The first paragraph is added only when Utils.IsLegislator returns false; the rest always
      // follows and ends with the office name and login taken from the authorization data.
      if (!Solmeren.Common.Utils.IsLegislator())
      {
        sb.Append("Przykładowa Firma Sp. z o.o. udostępniła nieodpłatnie to oprogramowanie, aby uprościć do minimum proces przekazywania wniosków o ogłoszenie aktów prawnych w Wojewódzkich Dziennikach Urzędowych. Pełne wsparcie procesu stanowienia prawa - od fazy projektu, konsultacji i uchwalania zapewnia system Legislator Magic. Zachęcamy do zapoznania się z naszą ofertą na stronie www.przyklad.example . ");
        sb.AppendLine(" ");
        sb.AppendLine(" ");
      }
      sb.Append("Za pomocą tego kreatora możesz utworzyć nowy wniosek o ogłoszenie lub wycofanie aktu. ");
      sb.Append("Kreator pozwala również na otwieranie wcześniej utworzonych wniosków. ");
      sb.Append("Plik wniosku zapisywany jest w formacie ZIP w strukturze paczki archiwalnej wraz z niezbędnymi metadanymi. ");
      sb.AppendLine(" ");
      sb.AppendLine(" ");
      sb.Append("Ponieważ użycie kreatora związane jest z dostępem do Urzędowej Poczty Elektronicznej podmiotu '");
      sb.Append(this.controller.ServiceAuthorizationData.OfficeName);
      sb.Append("' konieczne jest podanie hasła użytkownika '");
      sb.Append(this.controller.ServiceAuthorizationData.Login);
      sb.Append("'.");

      this.View.SetIntroductionText(sb.ToString());
    }

    #region View Events

    /// <summary>
    /// Obsługa akcji przejscia na ekran wyboru pliku paczki.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void View_LoadSelectArchivalPackagePage(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Obsługa akcji przejscia na ekran informacji końcowych.
    /// 
    /// Wywolanie eventu <see cref="SetupInfoControl"/>
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void View_LoadRequestInfoPage(object sender, EventArgs e)
    {
      // Raised with the presenter as sender, so subscribers can read its state while setting up
      // the page.
      if (this.SetupInfoControl != null)
      {
        this.SetupInfoControl(this, EventArgs.Empty);
      }
    }

    // 1. Uzupełnianie wniosku

    /// <summary>
    /// Obsługa akcji przejscia na ekran wyboru rodzaju wniosku.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void View_LoadRequestTypePage(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Obsługa akcji przejscia na ekran zawartości konkretnego wniosku.
    /// 
    /// Wywolanie eventu <see cref="SetupContentControl"/>
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void View_LoadRequestContentPage(object sender, EventArgs e)
    {
      if (this.SetupContentControl != null)
      {
        this.SetupContentControl(this, EventArgs.Empty);
      }
    }

    /// <summary>
    /// Obsługa akcji przejscia na ekran summary 
    /// Wywolanie eventu <see cref="SetupSummaryControl"/>.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void View_LoadRequestSummaryPage(object sender, EventArgs e)
    {
      if (this.SetupSummaryControl != null)
      {
        this.SetupSummaryControl(this, EventArgs.Empty);
      }
    }

    //2. Obsługa wysyłania

    private void View_SendRequest(object sender, EventArgs e)
    {
      // Next is blocked before the upload starts; only AsyncSendCompleted moves the wizard on, and
      // only after a successful send.
      this.View.PreventNext = true;
      Core.UI.AsyncProcessDelegate d = () =>
        {
          this.SendRequest();
        };

      this.AsyncPrecess(d, AsyncSources.Send);
    }

    // 3. tworzenie wniosku

    /// <summary>
    /// Obsługa buildowania wniosku
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void View_BuildRequest(object sender, EventArgs e)
    {
      // Next is blocked during the build; AsyncBuildCompleted moves on only if the zip exists
      // afterwards.
      this.View.PreventNext = true;
      Core.UI.AsyncProcessDelegate d = () =>
        {
          this.BuildArchivePackage();
        };

      this.AsyncPrecess(d, AsyncSources.Build);
    }

    /// <summary>
    /// Połączeniesie z MINERO.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void View_JoinService(object sender, EventArgs e)
    {
      // Once a proxy exists this handler does nothing, so the password is asked for only until a
      // join succeeds.
      if (this.officeMailboxServiceProxy == null)
      {
        this.View.PreventNext = true;



        ActionResult result = IsPasswordValid();
        IsJoin = result.Success;

        if (!result.Success)
        {
          // The exception text from the result is shown when present, otherwise a generic failure
          // message.
          if (result.Exception.IsNotNullOrEmpty())
          {
            this.View.ShowErrorMessage(result.Exception);
          }
          else
          {
            this.View.ShowErrorMessage("Weryfikacja hasła nie powiodła się!");
          }

        }
        else
        {
          // When the success result carries no Message, the join is not started and Next stays
          // blocked.
          if (String.IsNullOrEmpty(result.Message))
          { return; }

          Core.UI.AsyncProcessDelegate d = () =>
          {
            this.JoinOfficeMailboxService();
          };

          this.AsyncPrecess(d, AsyncSources.Join);
        }
      }
    }

    /// <summary>
    /// Zakończenie akcji wymaganych przez Views.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void View_AsyncProcessCompleted(object sender, EventArgs e)
    {
      // Outside subscribers are told which kind of run finished before the page-specific
      // completion step runs.
      if (this.AsyncProcessCompleted != null)
      {
        this.AsyncProcessCompleted(this, new Solmeren.Common.Interfeces.EventArgs<AsyncSources>(asyncSource));
      }

      // Each case matches the kind stored by AsyncPrecess; any other value only raises the event.
      switch (this.asyncSource)
      {
        case AsyncSources.Build:
          this.AsyncBuildCompleted();
          break;

        case AsyncSources.Send:
          this.AsyncSendCompleted();
          break;
        case AsyncSources.Join:
          AsyncJoinCompleted();
          break;
      }
    }

    private void View_RemoveSignature(object sender, EventArgs e)
    {
      var d = this.GetRequest();
      // An unsigned request passes through unchanged. For a signed one the user picks between
      // stripping the signature and staying on the page, which PreventPrev enforces by blocking
      // the step back.
      if (d.IsSigned)
      {
        bool result = View.ShowConfirmMessage("Czy chcesz usunąć podpis?");
        if (result)
        {
          RemoveSignature();
        }
        else
        {
          this.View.PreventPrev = true;
        }

      }
    }

    #endregion
  }
}

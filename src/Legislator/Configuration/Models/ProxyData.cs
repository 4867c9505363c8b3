/*
 * Proxy settings persisted as a Proxy element with attributes plus an Address child, and turned
 * either into an IWebProxy for web requests or into an IProxySettings object for other components.
 * UseProxy decides whether any proxy applies, CustomProxy chooses between the explicit address and
 * the system proxy, and CredentialsType chooses how the explicit proxy authenticates.
 */
using Solmeren.Common.Interfeces.Networking;
using CommonShared;
using CommonShared.Extensions;
using Newtonsoft.Json;
using System;
using System.Net;
using System.Xml.Linq;

namespace Legislator.Configuration.Models
{
    public class ProxyData : IConfigFileItem<ProxyData>
    {
        public string ElementName => "Proxy";

        public bool UseProxy { get; set; }

        public bool CustomProxy { get; set; }

        public string Address { get; set; }

        public int Port { get; set; }

        public bool Local { get; set; }

        public ProxyCredentialsType CredentialsType { get; set; }

        public string UserName { get; set; }

        public string Password { get; set; }

        public string Domain { get; set; }

        /// <summary>
        /// Builds a fresh instance on each read: no proxy, no credentials, empty strings and port
        /// 80.
        /// </summary>
        public ProxyData Default
        {
            get
            {
                return new ProxyData
                {
                    Address = string.Empty,
                    CredentialsType = ProxyCredentialsType.None,
                    CustomProxy = false,
                    Domain = string.Empty,
                    Local = false,
                    Password = string.Empty,
                    Port = 80,
                    UseProxy = false,
                    UserName = string.Empty
                };
            }
        }

        /// <summary>
        /// Address is written as a child element while every other field is an attribute; null
        /// strings become empty attributes, and CredentialsType is stored by enum name.
        /// </summary>
        public XElement GetData()
        {
            return new XElement(ElementName, new object[]
            {
                new XAttribute("CustomProxy",CustomProxy),
                new XAttribute("Local",Local),
                new XAttribute("UseProxy", UseProxy),
                new XAttribute("Port", Port),
                new XAttribute("CredentialsType", CredentialsType.ToString()),
                new XAttribute("UserName",UserName??string.Empty),
                new XAttribute("Password",Password??string.Empty),
                new XAttribute("Domain", Domain??string.Empty),
                new XElement("Address",Address)
            });
        }

        /// <summary>
        /// Reads fields only when the element name matches; the attribute texts are converted by
        /// the ToBool, ToInt and GetEnumByValue extensions.
        /// </summary>
        public ProxyData LoadData(XElement e)
        {
            if (e.IsNotNull() && e.Name.LocalName == ElementName)
            {
                this.CustomProxy = e.Attribute("CustomProxy").Value().ToBool();
                this.Local = e.Attribute("Local").Value().ToBool();
                this.UseProxy = e.Attribute("UseProxy").Value().ToBool();
                this.Port = e.Attribute("Port").Value().ToInt();
                this.CredentialsType = e.Attribute("CredentialsType").Value().GetEnumByValue<ProxyCredentialsType>();
                this.UserName = e.Attribute("UserName").Value();
                this.Password = e.Attribute("Password").Value();
                this.Domain = e.Attribute("Domain").Value();
                this.Address = e.Element("Address").Value();
            }
            return this;
        }

        /// <summary>
        /// Returns null when UseProxy is off, the system proxy when CustomProxy is off, and
        /// otherwise a WebProxy built from Address and Port. For example, UseProxy and CustomProxy
        /// on, Address host, Port 8080 and UseCredentials give a WebProxy for host:8080 carrying a
        /// NetworkCredential from UserName, Password and Domain.
        /// </summary>
        public IWebProxy GetProxy()
        {
            if (this.UseProxy)
            {
                if (this.CustomProxy)
                {
                    var proxy = new WebProxy(this.Address, this.Port)
                    {
                        BypassProxyOnLocal = this.Local,
                    };
                    // None leaves the WebProxy with no credentials set; Default makes it send the
                    // current user's credentials.
                    switch (this.CredentialsType)
                    {
                        case ProxyCredentialsType.Default:
                            {
                                proxy.UseDefaultCredentials = true;
                                break;
                            }

                        case ProxyCredentialsType.UseCredentials:
                            {
                                proxy.UseDefaultCredentials = false;
                                proxy.Credentials = new NetworkCredential(this.UserName, this.Password, this.Domain);
                                break;
                            }
                        case ProxyCredentialsType.None: break;
                    }
                    return proxy;
                }
                else
                {
                    return WebRequest.GetSystemWebProxy();
                }
            }
            return null;
        }

        /// <summary>
        /// Copies every field one to one into a ProxySettingsBase, mapping Local to
        /// BypassProxyOnLocal and CustomProxy to UseCustomProxy.
        /// </summary>
        public IProxySettings GetProxySettings()
        {
            return new ProxySettingsBase
            {
                Address = this.Address,
                BypassProxyOnLocal = this.Local,
                CredentialsType = this.CredentialsType,
                Domain = this.Domain,
                Password = this.Password,
                Port = this.Port,
                UseCustomProxy = this.CustomProxy,
                UseProxy = this.UseProxy,
                UserName = this.UserName
            };
        }
    }
}

#pragma warning disable 253

namespace Solmeren.ePUAP.Models.Generated
{
    using System;

    /// <summary>
    ///Cechy dostępności obiektu
    ///</summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://crd.gov.pl/xml/schematy/meta/2009/11/16/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    public enum DostepTypDostepnosc
    {

        /// <remarks/>
        wszystko,

        /// <remarks/>
        metadane,

        /// <remarks/>
        niedostepne,
    }

    /// <summary>
    ///Lista wartości dla metadanej 'Zakres'.
    ///</summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://crd.gov.pl/xml/schematy/meta/2009/11/16/", IncludeInSchema=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    public enum ItemsChoiceType
    {

        /// <remarks/>
        Czas,

        /// <remarks/>
        Do,

        /// <remarks/>
        Od,
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://crd.gov.pl/xml/schematy/adres/2009/11/09/", IncludeInSchema=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    public enum ItemsChoiceType1
    {

        /// <remarks/>
        Email,

        /// <remarks/>
        Faks,

        /// <remarks/>
        InnyKontakt,

        /// <remarks/>
        Telefon,

        /// <remarks/>
        URIKontakt,
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.w3.org/2000/09/xmldsig#", IncludeInSchema=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    public enum ItemsChoiceType2
    {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("##any:")]
        Item,
        
        /// <remarks/>
        X509CRL,
        
        /// <remarks/>
        X509Certificate,
        
        /// <remarks/>
        X509IssuerSerial,
        
        /// <remarks/>
        X509SKI,
        
        /// <remarks/>
        X509SubjectName,
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.w3.org/2000/09/xmldsig#", IncludeInSchema=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    public enum ItemsChoiceType3
    {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("##any:")]
        Item,
        
        /// <remarks/>
        PGPKeyID,
        
        /// <remarks/>
        PGPKeyPacket,
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.w3.org/2000/09/xmldsig#", IncludeInSchema=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    public enum ItemsChoiceType4
    {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("##any:")]
        Item,
        
        /// <remarks/>
        KeyName,
        
        /// <remarks/>
        KeyValue,
        
        /// <remarks/>
        MgmtData,
        
        /// <remarks/>
        PGPData,
        
        /// <remarks/>
        RetrievalMethod,
        
        /// <remarks/>
        SPKIData,
        
        /// <remarks/>
        X509Data,
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://crd.gov.pl/wzor/2017/10/24/4566/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    public enum ListaWartosciRodzajuTyp
    {

        /// <remarks/>
        wniosek,

        /// <remarks/>
        podanie,

        /// <remarks/>
        skarga,

        /// <remarks/>
        zażalenie,

        /// <remarks/>
        odwołanie,

        /// <remarks/>
        informacja,

        /// <remarks/>
        zawiadomienie,

        /// <remarks/>
        opinia,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("inne pismo")]
        innepismo,

        /// <remarks/>
        decyzja,

        /// <remarks/>
        postanowienie,

        /// <remarks/>
        wezwanie,

        /// <remarks/>
        zaświadczenie,
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://crd.gov.pl/xml/schematy/osoba/2009/11/16/")]
    [System.Xml.Serialization.XmlRootAttribute("Plec", Namespace="http://crd.gov.pl/xml/schematy/osoba/2009/11/16/", IsNullable=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    public enum PlecTyp
    {

        /// <remarks/>
        K,

        /// <remarks/>
        M,
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://crd.gov.pl/xml/schematy/meta/2009/11/16/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    public enum RodzajDokumentuTypKategoria
    {

        /// <remarks/>
        kolekcja,

        /// <remarks/>
        daneStrukturalne,

        /// <remarks/>
        wydarzenie,

        /// <remarks/>
        obraz,

        /// <remarks/>
        zasóbInteraktywny,

        /// <remarks/>
        obrazRuchomy,

        /// <remarks/>
        obiektFizyczny,

        /// <remarks/>
        usługa,

        /// <remarks/>
        oprogramowanie,

        /// <remarks/>
        muzyka,

        /// <remarks/>
        obrazNieruchomy,

        /// <remarks/>
        tekst,
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://crd.gov.pl/xml/schematy/osoba/2009/11/16/")]
    [System.Xml.Serialization.XmlRootAttribute("RodzajDowoduTozsamosci", Namespace="http://crd.gov.pl/xml/schematy/osoba/2009/11/16/", IsNullable=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    public enum RodzajDowoduTozsamosciTyp
    {

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("dowód osobisty")]
        dowódosobisty,
        
        /// <remarks/>
        paszport,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("prawo jazdy")]
        prawojazdy,
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://crd.gov.pl/xml/schematy/meta/2009/11/16/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    public enum RodzajRelacjiTyp
    {

        /// <remarks/>
        maFormat,

        /// <remarks/>
        jestFormatem,

        /// <remarks/>
        maWersje,

        /// <remarks/>
        jestWersja,

        /// <remarks/>
        maCzesc,

        /// <remarks/>
        jestCzescia,

        /// <remarks/>
        maOdniesienie,

        /// <remarks/>
        odnosiSieDo,

        /// <remarks/>
        maZrodlo,

        /// <remarks/>
        wymaga,

        /// <remarks/>
        jestWymagany,

        /// <remarks/>
        maDekretacje,

        /// <remarks/>
        jestDekretacja,

        /// <remarks/>
        inna,
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://crd.gov.pl/xml/schematy/osoba/2009/11/16/")]
    [System.Xml.Serialization.XmlRootAttribute("StanCywilny", Namespace="http://crd.gov.pl/xml/schematy/osoba/2009/11/16/", IsNullable=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    public enum StanCywilnyTyp
    {

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("kawaler/panna")]
        kawalerpanna,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("żonaty/zamężna")]
        żonatyzamężna,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("wdowiec/wdowa")]
        wdowiecwdowa,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("rozwiedziony/rozwiedziona")]
        rozwiedzionyrozwiedziona,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("wolny/wolna")]
        wolnywolna,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("separowany/separowana")]
        separowanyseparowana,
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://crd.gov.pl/xml/schematy/meta/2009/11/16/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    public enum TypDaty
    {

        /// <remarks/>
        dostepnyPo,

        /// <remarks/>
        opublikowany,

        /// <remarks/>
        stworzony,

        /// <remarks/>
        uzyskany,

        /// <remarks/>
        otrzymany,

        /// <remarks/>
        wyslany,

        /// <remarks/>
        zaakceptowany,

        /// <remarks/>
        zatwierdzony,

        /// <remarks/>
        zmodyfikowany,

        /// <remarks/>
        datySkrajne,

        /// <remarks/>
        zdarzenia,

        /// <remarks/>
        waznosci,

        /// <remarks/>
        odrzucony,

        /// <remarks/>
        inna,
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://crd.gov.pl/xml/schematy/osoba/2009/11/16/")]
    [System.Xml.Serialization.XmlRootAttribute("WyksztalceniePoziom", Namespace="http://crd.gov.pl/xml/schematy/osoba/2009/11/16/", IsNullable=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    public enum WyksztalceniePoziomTyp
    {

        /// <remarks/>
        wyższe,
        
        /// <remarks/>
        policealne,
        
        /// <remarks/>
        średnie,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("zasadnicze zawodowe")]
        zasadniczezawodowe,
        
        /// <remarks/>
        gimnazjalne,
        
        /// <remarks/>
        podstawowe,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("niepełne podstawowe")]
        niepełnepodstawowe,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("nie podlega obowiązkowi szkolnemu")]
        niepodlegaobowiązkowiszkolnemu,
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://crd.gov.pl/xml/schematy/struktura/2009/11/16/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    public enum ZalacznikKodowanieTyp
    {

        /// <remarks/>
        URI,

        /// <remarks/>
        base64,
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://crd.gov.pl/xml/schematy/struktura/2009/11/16/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    public enum kodowanieTyp
    {

        /// <remarks/>
        base64,

        /// <remarks/>
        URI,

        /// <remarks/>
        XML,
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://crd.gov.pl/xml/schematy/osoba/2009/11/16/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    public enum rodzajCzlonuTyp
    {

        /// <remarks/>
        pierwszy,

        /// <remarks/>
        drugi,

        /// <remarks/>
        trzeci,
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://crd.gov.pl/xml/schematy/struktura/2009/11/16/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    public enum rodzajTyp
    {

        /// <remarks/>
        decyzja,

        /// <remarks/>
        wniosek,

        /// <remarks/>
        pismo,

        /// <remarks/>
        inny,
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://crd.gov.pl/xml/schematy/adres/2009/11/09/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    public enum rodzajUlicyTyp
    {

        /// <remarks/>
        ulica,

        /// <remarks/>
        plac,

        /// <remarks/>
        rondo,

        /// <remarks/>
        aleja,

        /// <remarks/>
        skwer,

        /// <remarks/>
        inna,
    }
}

#pragma warning restore 253

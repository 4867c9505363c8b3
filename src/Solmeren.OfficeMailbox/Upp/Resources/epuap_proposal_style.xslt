<?xml version="1.0" encoding="utf-8"?>
<!-- An ePUAP document (wniosek) as HTML: its title, identifiers, date and place, senders and receivers, text and attachments. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" encoding="utf-8" indent="yes"/>
  <xsl:template match="/">
    <html>
      <head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"/><title><xsl:value-of select="//*[local-name() = 'Tytul']"/></title></head>
      <body>
        <h1><xsl:value-of select="//*[local-name() = 'Tytul']"/></h1>
        <p><xsl:value-of select="//*[local-name() = 'RodzajWniosku']"/></p>
        <table border="1">
          <xsl:for-each select="//*[local-name() = 'Identyfikator']">
            <tr><td><xsl:value-of select="@typIdentyfikatora"/></td><td><xsl:value-of select="."/></td></tr>
          </xsl:for-each>
          <tr><td>CID</td><td><xsl:value-of select="//*[local-name() = 'CID']"/></td></tr>
          <tr><td>Data</td><td><xsl:value-of select="//*[local-name() = 'Data']"/></td></tr>
          <tr><td>Miejscowość</td><td><xsl:value-of select="//*[local-name() = 'MiejscowoscDokumentu']"/></td></tr>
        </table>
        <h2>Nadawca</h2>
        <xsl:apply-templates select="//*[local-name() = 'Nadawcy']/*"/>
        <h2>Adresat</h2>
        <xsl:apply-templates select="//*[local-name() = 'Adresaci']/*"/>
        <h2>Treść</h2>
        <p><xsl:value-of select="//*[local-name() = 'Informacja']"/></p>
        <p><xsl:value-of select="//*[local-name() = 'InformacjaDodatkowa']"/></p>
        <h2>Załączniki</h2>
        <table border="1">
          <xsl:for-each select="//*[local-name() = 'Zalacznik']">
            <tr><td><xsl:value-of select="@nazwaPliku"/></td><td><xsl:value-of select="@format"/></td><td><xsl:value-of select="*[local-name() = 'OpisZalacznika']"/></td></tr>
          </xsl:for-each>
        </table>
      </body>
    </html>
  </xsl:template>
  <xsl:template match="*">
    <p>
      <b><xsl:value-of select=".//*[local-name() = 'NazwaInstytucji']"/></b><br/>
      <xsl:value-of select=".//*[local-name() = 'Ulica']"/><xsl:text> </xsl:text><xsl:value-of select=".//*[local-name() = 'Budynek']"/><br/>
      <xsl:value-of select=".//*[local-name() = 'KodPocztowy']"/><xsl:text> </xsl:text><xsl:value-of select=".//*[local-name() = 'Miejscowosc']"/><br/>
      <xsl:value-of select=".//*[local-name() = 'Email']"/>
    </p>
  </xsl:template>
</xsl:stylesheet>

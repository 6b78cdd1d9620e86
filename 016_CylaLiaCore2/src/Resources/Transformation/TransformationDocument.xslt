<?xml version="1.0" encoding="utf-8"?>
<!--
  BulkUdoConverter's stylesheet for documents (keyed by DocEntry). Its input:
    <Input Key="key column" HeaderObject="UDO name">
      <Collections><Collection OutputColl="TABLECollection" Input="TABLES" ElName="TABLE"/>...</Collections>
      <Data><UDO name><row>header fields</row>...</UDO name><TABLES><row>child fields</row>...</TABLES>...</Data>
    </Input>
  Its output: one element named as the UDO per header row (its fields, then for each child table an OutputColl
  element holding that table's rows of the same key, each named ElName), all inside <Collection HeaderObject="…">.
-->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="xml" indent="no"/>
  <xsl:template match="/Input">
    <xsl:variable name="input" select="."/>
    <xsl:variable name="key" select="@Key"/>
    <Collection HeaderObject="{@HeaderObject}">
      <xsl:for-each select="Data/*[name() = $input/@HeaderObject]/row">
        <xsl:variable name="keyValue" select="*[name() = $key]"/>
        <xsl:element name="{$input/@HeaderObject}">
          <xsl:copy-of select="*"/>
          <xsl:for-each select="$input/Collections/Collection">
            <xsl:variable name="collection" select="."/>
            <xsl:element name="{@OutputColl}">
              <xsl:for-each select="$input/Data/*[name() = $collection/@Input]/row[*[name() = $key] = $keyValue]">
                <xsl:element name="{$collection/@ElName}">
                  <xsl:copy-of select="*"/>
                </xsl:element>
              </xsl:for-each>
            </xsl:element>
          </xsl:for-each>
        </xsl:element>
      </xsl:for-each>
    </Collection>
  </xsl:template>
</xsl:stylesheet>

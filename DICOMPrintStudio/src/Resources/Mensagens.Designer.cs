namespace DICOMPrintStudio.Resources {
    
    /// <summary>
    ///   Uma classe de recurso de tipo de alta segurança, para pesquisar cadeias de caracteres localizadas etc.
    /// </summary>
    // Esta classe foi gerada automaticamente pela classe StronglyTypedResourceBuilder
    // através de uma ferramenta como ResGen ou Visual Studio.
    // Para acrescentar ou remover um associado, edite o arquivo .ResX e execute ResGen novamente
    // com a opção /str, ou recrie o projeto do VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Mensagens {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Mensagens() {
        }
        
        /// <summary>
        ///   Retorna a instância de ResourceManager armazenada em cache usada por essa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("DICOMPrintStudio.Resources.Mensagens", typeof(Mensagens).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Substitui a propriedade CurrentUICulture do thread atual para todas as
        ///   pesquisas de recursos que usam esta classe de recurso de tipo de alta segurança.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a AE Title não preenchido.
        /// </summary>
        internal static string AETitleNaoPreenchido {
            get {
                return ResourceManager.GetString("AETitleNaoPreenchido", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Aplicar.
        /// </summary>
        internal static string Aplicar {
            get {
                return ResourceManager.GetString("Aplicar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Arquivo de configuração não encontrado.
        /// </summary>
        internal static string ArquivoDeConfiguracaoNaoEncontrado {
            get {
                return ResourceManager.GetString("ArquivoDeConfiguracaoNaoEncontrado", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Arquivo de imagem não encontrado:.
        /// </summary>
        internal static string ArquivoDeImagemNaoEncontrado {
            get {
                return ResourceManager.GetString("ArquivoDeImagemNaoEncontrado", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Arquivo de Layout não encontrado.
        /// </summary>
        internal static string ArquivoDeLayoutNaoEncontrado {
            get {
                return ResourceManager.GetString("ArquivoDeLayoutNaoEncontrado", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Arraste uma imagem para uma área vazia.
        /// </summary>
        internal static string ArrasteImagemParaAreaVazia {
            get {
                return ResourceManager.GetString("ArrasteImagemParaAreaVazia", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Campo em foco não pode ser vazio.
        /// </summary>
        internal static string CampoEmFocoNaoPodeSerVazio {
            get {
                return ResourceManager.GetString("CampoEmFocoNaoPodeSerVazio", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a É necessário preencher este campo.
        /// </summary>
        internal static string CampoObrigatorio {
            get {
                return ResourceManager.GetString("CampoObrigatorio", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Código inválido.
        /// </summary>
        internal static string CodigoInvalido {
            get {
                return ResourceManager.GetString("CodigoInvalido", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a A data do sistema foi alterada e o programa limite de funcionamento foi atingido e será encerrado.
        /// </summary>
        internal static string DataDoSistemaAlterada {
            get {
                return ResourceManager.GetString("DataDoSistemaAlterada", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Formato de datas incorretos. Utilize o formato dd-MM-aaaa.
        /// </summary>
        internal static string DataFormatoIncorreto {
            get {
                return ResourceManager.GetString("DataFormatoIncorreto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Você deseja sair do DICOM Print Studio sem aplicar a configuração?.
        /// </summary>
        internal static string DesejaSairSemAplicarConfig {
            get {
                return ResourceManager.GetString("DesejaSairSemAplicarConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Não foi possível usar o Twain Gateway padrão para adquirir. Tente novamente e se ocorrer novamente tente &apos;Tentar usar o Twain Gateway&apos; e aí verifique a câmera e o driver dela..
        /// </summary>
        internal static string DesejaTentarUsarOGerencadorTwain {
            get {
                return ResourceManager.GetString("DesejaTentarUsarOGerencadorTwain", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Diretório de layout não encontrado.
        /// </summary>
        internal static string DiretorioDeLayoutNaoEncontrado {
            get {
                return ResourceManager.GetString("DiretorioDeLayoutNaoEncontrado", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a A pasta informada não foi encontrada.
        /// </summary>
        internal static string DiretorioNaoEncontrado {
            get {
                return ResourceManager.GetString("DiretorioNaoEncontrado", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a O dispositivo de importação de imagens não foi encontrado. Foi alterado e deseja apagar?.
        /// </summary>
        internal static string DispositivoDeImagensNaoFoiEncontrado {
            get {
                return ResourceManager.GetString("DispositivoDeImagensNaoFoiEncontrado", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Erro.
        /// </summary>
        internal static string Erro {
            get {
                return ResourceManager.GetString("Erro", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Erro ao tentar obter os arquivos do dispositivo de importação.
        /// </summary>
        internal static string ErroAdquirirArquivos {
            get {
                return ResourceManager.GetString("ErroAdquirirArquivos", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Erro ao atualizar a configuração.
        /// </summary>
        internal static string ErroAoAtualizarConfiguracao {
            get {
                return ResourceManager.GetString("ErroAoAtualizarConfiguracao", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Erro ao ler o arquivo de configurações.
        /// </summary>
        internal static string ErroAoLerAsConfiguracoes {
            get {
                return ResourceManager.GetString("ErroAoLerAsConfiguracoes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Erro ao selecionar a pasta de imagem. .
        /// </summary>
        internal static string ErroAoSelecionarPastaDeImagem {
            get {
                return ResourceManager.GetString("ErroAoSelecionarPastaDeImagem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Erro ao carregar arquivo de Layout. Verifique o log e contate o desenvolvedor..
        /// </summary>
        internal static string ErroArquivoDeLayout {
            get {
                return ResourceManager.GetString("ErroArquivoDeLayout", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Erro para atualizar as configurações do DICOM.
        /// </summary>
        internal static string ErroAtualizarConfigDICOM {
            get {
                return ResourceManager.GetString("ErroAtualizarConfigDICOM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Ocorreu erro ao carregar layouts. Verifique o arquivo .xml e contate o suporte.
        /// </summary>
        internal static string ErroCarregarLayouts {
            get {
                return ResourceManager.GetString("ErroCarregarLayouts", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Erro ao tentar carregar a miniatura da imagem..
        /// </summary>
        internal static string ErroCarregarThumbnail {
            get {
                return ResourceManager.GetString("ErroCarregarThumbnail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Erro de arquivo.
        /// </summary>
        internal static string ErroDeArquivo {
            get {
                return ResourceManager.GetString("ErroDeArquivo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Erro de conversão de arquivo.
        /// </summary>
        internal static string ErroDeConversaoDeArquivo {
            get {
                return ResourceManager.GetString("ErroDeConversaoDeArquivo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Erro durante a validação..
        /// </summary>
        internal static string ErroDuranteValidacao {
            get {
                return ResourceManager.GetString("ErroDuranteValidacao", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Ocorreu erro e nem todas as imagens foram exportadas. Favor verificar a pasta de destino..
        /// </summary>
        internal static string ErroNemTodasAsImagensForamExportadas {
            get {
                return ResourceManager.GetString("ErroNemTodasAsImagensForamExportadas", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Erro. Para reduzir o tempo salvando-as no sistema nas próximas radiografias, por favor atualize seu hardware!.
        /// </summary>
        internal static string ErroSalvarRadiografia {
            get {
                return ResourceManager.GetString("ErroSalvarRadiografia", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Ocorreu um erro ao tentar importar o arquivo por twain.
        /// </summary>
        internal static string ErroTwain {
            get {
                return ResourceManager.GetString("ErroTwain", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Escolha a impressora que irá imprimir sua matriz..
        /// </summary>
        internal static string EscolhaImpressora {
            get {
                return ResourceManager.GetString("EscolhaImpressora", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Excluir imagem(ns).
        /// </summary>
        internal static string ExcluirImagem {
            get {
                return ResourceManager.GetString("ExcluirImagem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Existem imagens mal posicionadas (inclinadas) no layout..
        /// </summary>
        internal static string ExistemImagensMalPosicionadas {
            get {
                return ResourceManager.GetString("ExistemImagensMalPosicionadas", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Falha ao abrir gerenciado dispositivo twain.
        /// </summary>
        internal static string FalhaAoAbrirGerenciador {
            get {
                return ResourceManager.GetString("FalhaAoAbrirGerenciador", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Falha na conversão de arquivo raw.
        /// </summary>
        internal static string FalhaConversaoArquivoRaw {
            get {
                return ResourceManager.GetString("FalhaConversaoArquivoRaw", resourceCulture);
            }
        }

        internal static string FalhaConversaoDicom {
            get {
                return ResourceManager.GetString("FalhaConversaoDicom", resourceCulture);
            }
        }

        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Ocorreu um erro ao copiar os arquivos:.
        /// </summary>
        internal static string FalhaCopiarArquivosDe {
            get {
                return ResourceManager.GetString("FalhaCopiarArquivosDe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Falha para copiar caminho.
        /// </summary>
        internal static string FalhaCopiarCaminho {
            get {
                return ResourceManager.GetString("FalhaCopiarCaminho", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Falha na criação do arquivo DICOM.
        /// </summary>
        internal static string FalhaCriacaoArquivoDicom {
            get {
                return ResourceManager.GetString("FalhaCriacaoArquivoDicom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Falha na criação da pasta.
        /// </summary>
        internal static string FalhaCriacaoDaPasta {
            get {
                return ResourceManager.GetString("FalhaCriacaoDaPasta", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Falha na criação do job de impressão. .
        /// </summary>
        internal static string FalhaCriacaoPrintJob {
            get {
                return ResourceManager.GetString("FalhaCriacaoPrintJob", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Falha durante a ativação. Por favor, informe o erro ao suporte: .
        /// </summary>
        internal static string FalhaDeAtivacao {
            get {
                return ResourceManager.GetString("FalhaDeAtivacao", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Falha de autenticação certificado não permitido..
        /// </summary>
        internal static string FalhaDeAutenticacao {
            get {
                return ResourceManager.GetString("FalhaDeAutenticacao", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Falha na conversão.
        /// </summary>
        internal static string FalhaDeConversao {
            get {
                return ResourceManager.GetString("FalhaDeConversao", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Falha ao importar imagem. Verifique o dispositivo.
        /// </summary>
        internal static string FalhaImportarImagemVerifique {
            get {
                return ResourceManager.GetString("FalhaImportarImagemVerifique", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Houve uma falha ao tentar salvar o arquivo no hard disk.
        /// </summary>
        internal static string FalhaImprimir {
            get {
                return ResourceManager.GetString("FalhaImprimir", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Falha na impressão. Faltando arquivo Gray Scale LUT..
        /// </summary>
        internal static string FalhaImpressaoFaltaHG {
            get {
                return ResourceManager.GetString("FalhaImpressaoFaltaHG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a 
        ///Funções Não Disponíveis:
        ///  
        ///Capturar Selecionadas: Capturar imagens aleatórias de forma automática a partir das câmeras compatíveis.
        ///Corrigir tamanho: Corrigir todas as imagens em uma tamanho (largura e altura) específico.
        ///Corrigir Forma: Corrigir todas as imagens em uma dimensão (largura e altura) específica.
        ///Capturar Radiografia: Para utilizar esta opção, verifique se a câmera compatível está conectada.
        ///Reposicionar Todas: Posiciona as images de esquerda para diretira na ordem dos dentes..
        /// </summary>
        internal static string FiltroSelecionadoNaoPodeSerAplicado {
            get {
                return ResourceManager.GetString("FiltroSelecionadoNaoPodeSerAplicado", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a O processo nativo do Twain não foi encontrado. Não foi possível iniciar o módulo OpenScan.Twain.
        /// </summary>
        internal static string GerenciadorTwainNaoFoiEncontrado {
            get {
                return ResourceManager.GetString("GerenciadorTwainNaoFoiEncontrado", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Houve um problema ao restaurar o filtro original da imagem, desejar excluí-la do projeto? .
        /// </summary>
        internal static string HouveProblemaRestaurarOriginal {
            get {
                return ResourceManager.GetString("HouveProblemaRestaurarOriginal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Houve um problema ao tentar salvar o arquivo no hard disk.
        /// </summary>
        internal static string HouveProblemaSalvarArquivo {
            get {
                return ResourceManager.GetString("HouveProblemaSalvarArquivo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Imagem em uso.
        /// </summary>
        internal static string ImagemEmUso {
            get {
                return ResourceManager.GetString("ImagemEmUso", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Imagens exportadas para:.
        /// </summary>
        internal static string ImagensExportadasPara {
            get {
                return ResourceManager.GetString("ImagensExportadasPara", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Imagens importadas.
        /// </summary>
        internal static string ImagensImportadas {
            get {
                return ResourceManager.GetString("ImagensImportadas", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Impressão concluída.
        /// </summary>
        internal static string ImpressaoConcluida {
            get {
                return ResourceManager.GetString("ImpressaoConcluida", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Impressora padrão está em cor, por favor altere para uma impressora de vídeo inverso (tons de cinza).
        /// </summary>
        internal static string ImpressoraInvalida {
            get {
                return ResourceManager.GetString("ImpressoraInvalida", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Impressora não encontrada, por favor escolha uma diferente.
        /// </summary>
        internal static string ImpressoraNaoEncontrada {
            get {
                return ResourceManager.GetString("ImpressoraNaoEncontrada", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Licença incorreta! Favor gerar uma nova de acordo com o AE do computador!.
        /// </summary>
        internal static string LicencaIncorretaFavorGerar {
            get {
                return ResourceManager.GetString("LicencaIncorretaFavorGerar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Arquivo de ativação não encontrado, por favor informe os dados do aparelho ao representante!.
        /// </summary>
        internal static string NaoFoiEncontradoArquivoActivation {
            get {
                return ResourceManager.GetString("NaoFoiEncontradoArquivoActivation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Arquivo bruto de imagem koda/sidexis/Eaglesoft não encontrado.
        /// </summary>
        internal static string NaoFoiEncontradoArquivoBrutoDCM {
            get {
                return ResourceManager.GetString("NaoFoiEncontradoArquivoBrutoDCM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Arquivo de imagem dicom monocromática não encontrado.
        /// </summary>
        internal static string NaoFoiEncontradoArquivoDCMMono {
            get {
                return ResourceManager.GetString("NaoFoiEncontradoArquivoDCMMono", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Arquivo de escala cinza de impressão não encontrado.
        /// </summary>
        internal static string NaoFoiEncontradoArquivoEscalaCinza {
            get {
                return ResourceManager.GetString("NaoFoiEncontradoArquivoEscalaCinza", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Não foi possível aplicar o filtro..
        /// </summary>
        internal static string NaoFoiPossivelAplicarFiltro {
            get {
                return ResourceManager.GetString("NaoFoiPossivelAplicarFiltro", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Não foi possível se conectar ao servidor.
        /// </summary>
        internal static string NaoFoiPossivelConectarse {
            get {
                return ResourceManager.GetString("NaoFoiPossivelConectarse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Não foi possível importar o arquivo.
        /// </summary>
        internal static string NaoFoiPossivelImportarOArquivo {
            get {
                return ResourceManager.GetString("NaoFoiPossivelImportarOArquivo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Não foi possível iniciar o aplicativo.
        /// </summary>
        internal static string NaoFoiPossivelIniciarGerenciador {
            get {
                return ResourceManager.GetString("NaoFoiPossivelIniciarGerenciador", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Não foi possível ler a imagem com o Verifique..
        /// </summary>
        internal static string NaoFoiPossivelLerImagemVerifique {
            get {
                return ResourceManager.GetString("NaoFoiPossivelLerImagemVerifique", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Não foi possível validar suas imagens, por favor contate o suporte.
        /// </summary>
        internal static string NaoFoiPossivelValidar {
            get {
                return ResourceManager.GetString("NaoFoiPossivelValidar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Não foi possível remover o template..
        /// </summary>
        internal static string NaoPossivelRemoverTemplate {
            get {
                return ResourceManager.GetString("NaoPossivelRemoverTemplate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Nome do dentista inválido.
        /// </summary>
        internal static string NomeDentistaInvalido {
            get {
                return ResourceManager.GetString("NomeDentistaInvalido", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Nome deve ser inserido no formato ([sobrenome],[nome]) .
        /// </summary>
        internal static string NomeInvalido {
            get {
                return ResourceManager.GetString("NomeInvalido", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Operação não pode ser realizada com impressões selecionadas.
        /// </summary>
        internal static string OperacaoNaoPodeSerRealizada {
            get {
                return ResourceManager.GetString("OperacaoNaoPodeSerRealizada", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Operação só pode ser realizada com impressões selecionadas.
        /// </summary>
        internal static string OperacaoSoPodeSerRealizada {
            get {
                return ResourceManager.GetString("OperacaoSoPodeSerRealizada", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Digite o nome do paciente para procurar a pasta..
        /// </summary>
        internal static string PastaParaImportarPacientes {
            get {
                return ResourceManager.GetString("PastaParaImportarPacientes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Perda de referência! Favor informar ao suporte técnico!.
        /// </summary>
        internal static string PerdaDeReferencia {
            get {
                return ResourceManager.GetString("PerdaDeReferencia", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Depois que a impressora for selecionada e confirmada, será necessário reiniciar o DICOM PRINT STUDIO.
        /// </summary>
        internal static string PorFavorReinicieComputador {
            get {
                return ResourceManager.GetString("PorFavorReinicieComputador", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Porta não preenchida.
        /// </summary>
        internal static string PortaNaoPreenchido {
            get {
                return ResourceManager.GetString("PortaNaoPreenchido", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Realmente deseja excluir a(s) imagem(ns)?.
        /// </summary>
        internal static string RealmenteDesejaExcluirImagem {
            get {
                return ResourceManager.GetString("RealmenteDesejaExcluirImagem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Realmente deseja salvar trabalho?.
        /// </summary>
        internal static string RealmenteDesejaSalvar {
            get {
                return ResourceManager.GetString("RealmenteDesejaSalvar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Deseja salvar as alterações da imagem?.
        /// </summary>
        internal static string SalvarAlteracoes {
            get {
                return ResourceManager.GetString("SalvarAlteracoes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Could not perform scan operation twain 268. Cancelado pelo usuario.
        /// </summary>
        internal static string ScanCancelado {
            get {
                return ResourceManager.GetString("ScanCancelado", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Twain operation error: .
        /// </summary>
        internal static string ScanFalhou {
            get {
                return ResourceManager.GetString("ScanFalhou", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Selecione uma Impressora.
        /// </summary>
        internal static string SelecioneUmaImpressora {
            get {
                return ResourceManager.GetString("SelecioneUmaImpressora", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Server Name não preenchido.
        /// </summary>
        internal static string ServerNameNaoPreenchido {
            get {
                return ResourceManager.GetString("ServerNameNaoPreenchido", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a O tamanho de papel personalizado não pode ser impresso em prints 10x8, [PAGE ALL / 1], [EA2 / 2]. Altere sua impressora padrão
        ///em dispositivos e impressoras., ajustando seu tamanho de papel antes de imprimir..
        /// </summary>
        internal static string TamanhoPersonalizadoImpressoraPadrao {
            get {
                return ResourceManager.GetString("TamanhoPersonalizadoImpressoraPadrao", resourceCulture);
            }
        }

        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Tem certeza que escolher outro modelo?.
        /// </summary>
        internal static string TemCertezaEscolherOutroModelo {
            get {
                return ResourceManager.GetString("TemCertezaEscolherOutroModelo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Tentativa de enviar um echo pela rede dicom teve algum problema.
        /// </summary>
        internal static string TentativaEnviarEchoFracassada {
            get {
                return ResourceManager.GetString("TentativaEnviarEchoFracassada", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Timeout do comando echo! Por favor contate o suporte!.
        /// </summary>
        internal static string TimeoutComandoEcho {
            get {
                return ResourceManager.GetString("TimeoutComandoEcho", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Timeout na conversão de arquivo raw.
        /// </summary>
        internal static string TimeoutConversaoArquivoRaw {
            get {
                return ResourceManager.GetString("TimeoutConversaoArquivoRaw", resourceCulture);
            }
        }

        internal static string TimeoutConversaoDicom {
            get {
                return ResourceManager.GetString("TimeoutConversaoDicom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Impressão demorou mais que o tempo esperado..
        /// </summary>
        internal static string TimeoutImpressao {
            get {
                return ResourceManager.GetString("TimeoutImpressao", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Timeout na criação do print job.
        /// </summary>
        internal static string TimeutCriacaoPrintJob {
            get {
                return ResourceManager.GetString("TimeutCriacaoPrintJob", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Verifique o caminho selecionado no banco de dados do Access.
        /// </summary>
        internal static string VerifiqueCaminhoBancoDeDados {
            get {
                return ResourceManager.GetString("VerifiqueCaminhoBancoDeDados", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Verifique se seu dispositivo está ativo!.
        /// </summary>
        internal static string VerifiqueDispositivoEstaAtivo {
            get {
                return ResourceManager.GetString("VerifiqueDispositivoEstaAtivo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Verifique se a pasta selecionada existe.
        /// </summary>
        internal static string VerifiqueSePastaExiste {
            get {
                return ResourceManager.GetString("VerifiqueSePastaExiste", resourceCulture);
            }
        }
    }
}

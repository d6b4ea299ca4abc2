-- Schema of DICOMPrintStudio.db, which the build creates beside the program and Setup copies
-- into the data folder. Dates are kept as yyyy-MM-dd.
CREATE TABLE pacientes (
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    codigo TEXT NOT NULL DEFAULT '',
    nome TEXT NOT NULL DEFAULT '',
    data_de_nascimento TEXT NOT NULL DEFAULT '',
    nome_do_dentista TEXT NOT NULL DEFAULT '',
    arquivo_da_foto TEXT NOT NULL DEFAULT '',
    data_de_insercao TEXT NOT NULL DEFAULT '',
    excluido INTEGER NOT NULL DEFAULT 0
);
CREATE TABLE radiografias (
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    id_paciente INTEGER NOT NULL REFERENCES pacientes(id),
    nome_do_arquivo TEXT NOT NULL,
    titulo TEXT NOT NULL DEFAULT '',
    data_de_insercao TEXT NOT NULL DEFAULT '',
    excluida INTEGER NOT NULL DEFAULT 0
);
CREATE INDEX radiografias_paciente ON radiografias(id_paciente);

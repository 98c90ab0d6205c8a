<?php
// Opens the score database: the file that SCORES_DB names, else scores.sqlite in the repo root.
// The table of players is made when it is missing.
$db = new PDO('sqlite:' . (getenv('SCORES_DB') ?: __DIR__ . '/../../scores.sqlite'));
$db->setAttribute(PDO::ATTR_ERRMODE, PDO::ERRMODE_EXCEPTION);
$db->exec('CREATE TABLE IF NOT EXISTS jugadores (nombre TEXT PRIMARY KEY, puntos INTEGER NOT NULL)');
